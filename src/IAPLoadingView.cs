/*
 * Unity behaviour whose Start and Update hooks run no statements.
 */
using UnityEngine;
using UnityEngine.UI;

public class IAPLoadingView : MonoBehaviour
{
    void Start()
    {
    }

    void Update()
    {
    }
}
