/*
 * Plays the end-of-match banner. Start detects a win from whether WinTitle was active and hides
 * that title so it can pop in. AnimateWinFail then scales the title down from six times its size,
 * slides the top and bottom bars out and shakes the camera. On a win it also rotates the title,
 * plays its sound and sends the spark sliding and pulsing. Update spins the spark every frame
 * while rotate is true.
 */
using UnityEngine;
using System.Collections;

public class VictorySparkAnim : MonoBehaviour
{
    public GameObject TopBar;
    public GameObject BottomBar;
    public GameObject WinTitle;
    public GameObject FailTitle;
    bool won;
    bool rotate = true;
    float rotationThreshold = -100;
    void Start()
    {
        // The outcome is decided only by which title the scene has active at start.
        if (WinTitle.activeInHierarchy)
        {
            won = true;
            WinTitle.SetActive(false);
        }
        else
        {
            won = false;
            FailTitle.SetActive(false);
        }
        StartCoroutine(AnimateWinFail());
    }



    IEnumerator AnimateWinFail()
    {
        if (won)
        {
            // A win starts after half a second and a loss after two and a half.
            yield return new WaitForSeconds(0.5f);
        }
        else
        {
            yield return new WaitForSeconds(2.5f);
        }

        if (won)
        {
            // Tweens of 0.005 seconds set the hidden title's starting rotation and size almost at
            // once.
            LeanTween.rotateZ(WinTitle, 20.8f, 0.005f);
            LeanTween.scale(WinTitle, Vector3.one * 6, 0.005f);
            StartCoroutine(AnimateBars());

            yield return new WaitForSeconds(0.5f);
            WinTitle.SetActive(true);

            // The title appears at 1.0 seconds and lands at 1.5 seconds, when the shake and sound
            // start. The bars began at 0.5 seconds.
            LeanTween.rotateZ(WinTitle, 0, 0.5f);
            LeanTween.scale(WinTitle, Vector3.one, 0.5f).setOnComplete(() =>
            {
                WinTitle.GetComponent<CameraShake>().camTransform = GameObject.FindGameObjectWithTag("MainCamera").transform;
                WinTitle.GetComponent<CameraShake>().enabled = true;
                Invoke("playSound", 0);
            });
            StartCoroutine(AnimateSpark());
        }
        else if (!won)
        {
            // A loss only scales, with no rotation, sound or spark. It appears at 3.0 seconds and
            // lands at 3.5.
            LeanTween.scale(FailTitle, Vector3.one * 6, 0.005f);
            yield return new WaitForSeconds(0.5f);
            FailTitle.SetActive(true);

            LeanTween.scale(FailTitle, Vector3.one, 0.5f).setOnComplete(() =>
            {
                FailTitle.GetComponent<CameraShake>().camTransform = GameObject.FindGameObjectWithTag("MainCamera").transform;
                FailTitle.GetComponent<CameraShake>().enabled = true;
            });
            // On a loss the bars start once the title appears, so the top bar moves at 3.3 seconds
            // and the bottom bar at 3.8.
            StartCoroutine(AnimateBars());
            yield return new WaitForSeconds(0.2f);
        }
    }


    void playSound()
    {
        WinTitle.GetComponent<AudioSource>().PlayOneShot(WinTitle.GetComponent<AudioSource>().clip);
    }
    IEnumerator AnimateBars()
    {
        yield return new WaitForSeconds(0.3f);

        // A missing bar is skipped, along with its half-second stagger.
        if (TopBar)
        {
            LeanTween.moveLocalX(TopBar, TopBar.transform.localPosition.x - 600, 2).setEase(LeanTweenType.easeInOutExpo);
            yield return new WaitForSeconds(0.5f);
        }

        if (BottomBar)
        {
            LeanTween.moveLocalX(BottomBar, BottomBar.transform.localPosition.x + 600, 2).setEase(LeanTweenType.easeInOutExpo);
        }

        yield return new WaitForSeconds(0.5f);
    }


    IEnumerator AnimateSpark()
    {
        LeanTween.moveLocalX(this.gameObject, this.transform.localPosition.x - 700, 3).setEase(LeanTweenType.easeInOutExpo);
        LeanTween.scale(this.gameObject, Vector3.one * 0.5f, 1.5f).setLoopPingPong();
        yield return new WaitForSeconds(2);
        rotate = true;
    }

    void Update()
    {
        if (rotate)
        {
            // A negative Z angle turns the spark clockwise at 300 degrees per second, which is
            // nearly one turn each 1.2 seconds.
            this.transform.Rotate(0, 0, -300 * Time.deltaTime);
        }
    }
}
