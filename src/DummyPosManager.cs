/*
 * Captures up to nine poses. Pressing digit key N stores the local Euler angles of each bonesGroup
 * object in slot N-1 of mBounes, and stores this object's local position in DummyPos[N-1]. All
 * nine key blocks work the same way and differ only in the slot index.
 */
using System;
using UnityEngine;

public class DummyPosManager : MonoBehaviour {

    public GameObject[] bonesGroup;
    public ConfigurableJoint[] jointBones;

    public Vector3[] DummyPos = new Vector3[9];


    /// <summary>
    /// Serializable makes Unity show and serialize the nested rotation arrays in the inspector.
    /// </summary>
    [Serializable]
    public class Bones
    {
        /// <summary>
        /// Each pose holds eleven rotations by default. The capture loop follows this array's
        /// actual length, so bonesGroup needs at least that many entries.
        /// </summary>
        public Vector3[] boneRotation = new Vector3[11];
    }


    /// <summary>
    /// Nine pose slots, indexed 0 to 8, matching keys 1 to 9; DummyPos uses the same indices.
    /// </summary>
    public Bones[] mBounes = new Bones[9];
	// Use this for initialization
	void Start () {
    
	}
	
	// Update is called once per frame
	void Update ()
	{
	    // Key 1 fills slot 0; each later block maps key N to slot N-1.
	    if (Input.GetKeyDown(KeyCode.Alpha1))
	    {
            for (int i = 0; i < mBounes[0].boneRotation.Length; i++)
            {
                mBounes[0].boneRotation[i] = bonesGroup[i].transform.localEulerAngles;

                // Writing the position on every iteration stores the same value each time: the
                // position at the moment the key was pressed.
                DummyPos[0] = transform.localPosition;
            }
        }

        if (Input.GetKeyDown(KeyCode.Alpha2))
        {
            for (int i = 0; i < mBounes[1].boneRotation.Length; i++)
            {
                mBounes[1].boneRotation[i] = bonesGroup[i].transform.localEulerAngles;

                DummyPos[1] = transform.localPosition;
            }
        }

        if (Input.GetKeyDown(KeyCode.Alpha3))
        {
            for (int i = 0; i < mBounes[2].boneRotation.Length; i++)
            {
                mBounes[2].boneRotation[i] = bonesGroup[i].transform.localEulerAngles;

                DummyPos[2] = transform.localPosition;
            }
        }

        if (Input.GetKeyDown(KeyCode.Alpha4))
        {
            for (int i = 0; i < mBounes[3].boneRotation.Length; i++)
            {
                mBounes[3].boneRotation[i] = bonesGroup[i].transform.localEulerAngles;

                DummyPos[3] = transform.localPosition;
            }
        }

        if (Input.GetKeyDown(KeyCode.Alpha5))
        {
            for (int i = 0; i < mBounes[4].boneRotation.Length; i++)
            {
                mBounes[4].boneRotation[i] = bonesGroup[i].transform.localEulerAngles;

                DummyPos[4] = transform.localPosition;
            }
        }

        if (Input.GetKeyDown(KeyCode.Alpha6))
        {
            for (int i = 0; i < mBounes[5].boneRotation.Length; i++)
            {
                mBounes[5].boneRotation[i] = bonesGroup[i].transform.localEulerAngles;

                DummyPos[5] = transform.localPosition;
            }
        }

        if (Input.GetKeyDown(KeyCode.Alpha7))
        {
            for (int i = 0; i < mBounes[6].boneRotation.Length; i++)
            {
                mBounes[6].boneRotation[i] = bonesGroup[i].transform.localEulerAngles;

                DummyPos[6] = transform.localPosition;
            }
        }

        if (Input.GetKeyDown(KeyCode.Alpha8))
        {
            for (int i = 0; i < mBounes[7].boneRotation.Length; i++)
            {
                mBounes[7].boneRotation[i] = bonesGroup[i].transform.localEulerAngles;

                DummyPos[7] = transform.localPosition;
            }
        }

        if (Input.GetKeyDown(KeyCode.Alpha9))
        {
            for (int i = 0; i < mBounes[8].boneRotation.Length; i++)
            {
                mBounes[8].boneRotation[i] = bonesGroup[i].transform.localEulerAngles;

                // Key 9 uses index 8, so both mBounes and DummyPos need at least nine entries.
                DummyPos[8] = transform.localPosition;
            }
        }
    }
}
