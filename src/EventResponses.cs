/*
 * Serializable UnityEvent types with one string, int, float or bool argument, so such responses
 * can be wired in the inspector.
 */
using UnityEngine;
using UnityEngine.Events;


[System.Serializable]
public class ResponseWithString : UnityEvent<string> { }

[System.Serializable]
public class ResponseWithInt : UnityEvent<int> { }

[System.Serializable]
public class ResponseWithFloat : UnityEvent<float> { }

[System.Serializable]
public class ResponseWithBool : UnityEvent<bool> { }
