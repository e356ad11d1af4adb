/*
 * Wraps the raise slider. Raise shows it reset to zero, animates it to preset fractions through a
 * coroutine that writes each step back through onValueUpdate, and hides it again. In the tutorial
 * scene, when the current step requires a raise, the slider is animated to 0.49 and made
 * non-interactable 1.2 seconds later.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class RaiseSliderView : MonoBehaviour
{
    // Manually updated attributes
    public Slider raiseSlider;
    private DG.Tweening.Sequence sliderValueSeq;
  
    public void renderRaiseSliderView()
    {
        raiseSlider.value = 0;
        this.raiseSlider.gameObject.SetActive(true);

        if (SceneManager.GetActiveScene().name == "GameplayTutorial")
        {
            raiseSlider.interactable = GameplayTutorialTableUpdates.instance.getCurrentTutorialEntity().isRaiseActionRequired;
            if (GameplayTutorialTableUpdates.instance.getCurrentTutorialEntity().isRaiseActionRequired)
            {
                this.setValue(0.49f);
                // Invoke looks the method up by name, so renaming
                // onSetRaiseSliderInTutorialComplete silently stops the lock.
                this.Invoke("onSetRaiseSliderInTutorialComplete", 1.2f);
            }
        }
    }

    /// <summary>
    /// Animates over one second from the current value. Each call starts a new coroutine, and one
    /// that is still running is not stopped.
    /// </summary>
    public void setValue(float value)
    {
        SliderNumberValuesAnimationModel sliderNumberValuesAnimationModel = new SliderNumberValuesAnimationModel();
        sliderNumberValuesAnimationModel.fromValue = raiseSlider.value;
        sliderNumberValuesAnimationModel.toValue = value;
        sliderNumberValuesAnimationModel.duration = 1;
        StartCoroutine(SliderNumberValueAnimation.CountValueTo(sliderNumberValuesAnimationModel, onValueUpdate));
    }

    public void onValueUpdate(float value)
    {
        raiseSlider.value = value;
    }

    public void disableRaiseSlider()
    {
        // Resetting to zero before hiding means the next render starts from the bottom.
        raiseSlider.value = 0;
        this.raiseSlider.gameObject.SetActive(false);
    }

    public void resetSlider()
    {
        raiseSlider.value = 0;
    }

    private void onSetRaiseSliderInTutorialComplete()
    {
        raiseSlider.interactable = false;
    }
}
