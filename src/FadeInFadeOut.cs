using System;
using UnityEngine;

// Fades a full-screen overlay in or out, frame by frame.
public class FadeInFadeOut : MonoBehaviour {
    public CanvasGroup Overlay;

    private float rate;

    public void FadeIn(float seconds) {
        Overlay.alpha = 1;
        // Alpha per second: FadeIn(2) gives -0.5, reaching 0 after two seconds.
        rate = -1 / seconds;
    }

    public void FadeOut(float seconds) {
        Overlay.alpha = 0;
        rate = 1 / seconds;
    }

    private void Update() {
        Overlay.alpha = Math.Clamp(Overlay.alpha + rate * Time.deltaTime, 0, 1);
    }
}
