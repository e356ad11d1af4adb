/*
 * Loops a column of particle transforms downward. InitPosition stacks particle i at height × (i +
 * 1) of the parent rect, sets a restart point at 2 × height and an end point at −height, and stops
 * the motion. After startAnim, Update moves each particle down 50 units per second and sends any
 * particle below the end back to the restart point; disabling the object resets all of them.
 */
using UnityEngine;
using DG.Tweening;

public class UserWinParticleAnimation : MonoBehaviour
{
    public Transform[] particleSet;
    public RectTransform parentObj;
    Vector3 startPosition, endPosition;
    bool isAnimStart = false;

    void OnDisable()
    {
        InitPosition();
    }

    public void InitPosition()
    {
        for (int i = 0; i < particleSet.Length; i++)
        {
            // Example: a rect height of 100 with three particles gives y values of 100, 200 and
            // 300.
            particleSet[i].localPosition = new Vector3(particleSet[i].localPosition.x, (parentObj.rect.height * (i + 1)), particleSet[i].localPosition.z);
        }

        // The restart and end points take particle 0's x and z, so a particle that wraps also
        // moves to particle 0's x and z.
        startPosition = new Vector3(particleSet[0].localPosition.x, (parentObj.rect.height * 2), particleSet[0].localPosition.z);
        endPosition =  new Vector3(particleSet[0].localPosition.x, -parentObj.rect.height, particleSet[0].localPosition.z);

        isAnimStart = false;
    }

    public void startAnim()
    {
        isAnimStart = true;
    }

    void Update()
    {
        if (isAnimStart)
        {
            for (int i = 0; i < particleSet.Length; i++)
            {
                particleSet[i].Translate(Vector3.up * -50 * Time.deltaTime);
                if (particleSet[i].localPosition.y < endPosition.y)
                {
                    particleSet[i].localPosition = startPosition;
                }
            }
        }
    }
}
