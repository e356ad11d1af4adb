/*
 * Parameterless callback signature with no return value.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public delegate void ReconnectionDone();
