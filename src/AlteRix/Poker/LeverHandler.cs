/*
 * Turns a slider into a slot-machine lever. Starting a drag hides the looping arrow hint and stops
 * the slider's return. Releasing with the slider below 0.1 asks SlotMachineManager to spin, but
 * only while it accepts input. Each frame the slider's interactability follows that input flag.
 * After release, the slider climbs back to 1. ScaleLever mirrors the slider value onto the lever's
 * vertical scale.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

namespace AlteRix.Poker
{
    public class LeverHandler : UIBehaviour, IBeginDragHandler, IEndDragHandler
    {
        public RectTransform leverObject;
        public Slider slider;
        public GameObject liverArrowObject;
        public Animator liverArrowAnimator;
        /// <summary>
        /// False while dragging and true after release; it is false before the first drag, so the
        /// slider stays put until a drag has ended.
        /// </summary>
        private bool isdragover;
        private RectTransform dragLevereObject { get { return leverObject; } }

        void OnEnable()
        {
            liverArrowObject.SetActive(true);
            liverArrowAnimator.Play("LiverArrow");
        }

        public void OnBeginDrag(UnityEngine.EventSystems.PointerEventData data)
        {
            liverArrowAnimator.StopPlayback();
            liverArrowObject.SetActive(false);
            isdragover = false;
        }

        public void OnEndDrag(UnityEngine.EventSystems.PointerEventData data)
        {
            isdragover = true;
            if (SlotMachineManager.Instance.isInput)
            {
                // Only a near-full pull counts; a release at 0.1 or above just lets the lever
                // return with no spin.
                if (slider.value < 0.1f)
                {
                    SlotMachineManager.Instance.DoSpin();
                }
            }

        }

        void Update()
        {
            slider.interactable = SlotMachineManager.Instance.isInput;
            if (isdragover)
            {
                // Moves at most 0.1 per frame, so from 0.05 it takes 10 frames (0.15, 0.25, …
                // 0.95, 1.0) to reach rest.
                slider.value = Mathf.MoveTowards(slider.value, 1, 0.1f);
            }
        }

        public void ScaleLever()
        {
            Vector3 scale = dragLevereObject.localScale;
            float yvalue = slider.value;
            // A slider value of 1 gives full height and 0.5 gives half, while x and z keep their
            // scale.
            scale.y = yvalue;
            dragLevereObject.localScale = scale;
        }
    }

}
