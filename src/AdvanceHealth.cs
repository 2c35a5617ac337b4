/*
 * Shows a health number on screen and fades a blood overlay in and out when health is low, with
 * maxHealth holding the displayed value. Update turns regeneration on below 100 and the overlay
 * below 30, clamps alpha to 0 through 2, caps health at 100 and reloads the scene at zero. OnGUI
 * adds regeneration and draws the number in a rectangle whose sides are screen size divided by
 * rect1 to rect4, then runs the fade, where TimerWait switches alpha from rising to falling after
 * sec seconds.
 */
using System.Collections;

[System.Serializable]
public class AdvanceHealth : UnityEngine.MonoBehaviour {
    public int maxHealth;
    public UnityEngine.GUIStyle HealthGUI;
    public float rect1;
    public float rect2;
    public float rect3;
    public float rect4;
    public float alpha;
    public int sec;
    public bool alphaON;
    public bool activeBlood;
    public float timerCount;
    public UnityEngine.GUIStyle BloodSplat;
    public bool HealthRegeneration;
    public UnityEngine.GameObject BulletHit;
    public UnityEngine.GameObject BulletHitTaker;
    float regenGain;
    public AdvanceHealth() {
        maxHealth = 100;
        sec = 2;
        alphaON = true;
    }
    public virtual void Update() {
        if (maxHealth < 100) HealthRegeneration = true;
        if (maxHealth < 30) activeBlood = true;
        if (!(alpha >= 0)) alpha = 0;
        if (!(alpha <= 2)) alpha = 2;
        // Health of 0 or below reloads the scene.
        if (maxHealth <= 0) {
            maxHealth = 0;
            UnityEngine.Application.LoadLevel(UnityEngine.Application.loadedLevel);
        }
        if (maxHealth > 100) maxHealth = 100;
    }
    public virtual void OnGUI() {
        // OnGUI can run several times a frame; each call gains deltaTime / 0.03, and the part
        // below a whole point is kept for the next call.
        if (HealthRegeneration) {
            // With deltaTime 0.016 each call adds about 0.533; two calls reach 1.067, adding 1
            // point and keeping 0.067.
            regenGain += UnityEngine.Time.deltaTime / 0.03f;
            maxHealth = (int)(maxHealth + regenGain);
            regenGain -= (int)regenGain;
        }
        UnityEngine.Color healthColor = UnityEngine.GUI.color;
        healthColor.a = 0.6f;
        UnityEngine.GUI.color = healthColor;
        UnityEngine.GUI.Label(new UnityEngine.Rect(UnityEngine.Screen.width / rect1, UnityEngine.Screen.height / rect2, UnityEngine.Screen.width / rect3, UnityEngine.Screen.height / rect4), string.Empty + maxHealth + string.Empty, HealthGUI);
        if (activeBlood) {
            // Alpha rises by deltaTime / 0.05 until clamped at 2, which starts TimerWait; once
            // alphaON is false it falls by deltaTime / 5, and on dropping below zero the overlay
            // turns off and alphaON resets.
            if (activeBlood && timerCount == 0) {
                if (alphaON && activeBlood) alpha += UnityEngine.Time.deltaTime / 0.05f;
                if (!(alpha >= 0)) {
                    alpha = 0;
                    alphaON = true;
                    activeBlood = false;
                }
                if (!(alpha <= 2)) alpha = 2;
                if (alpha == 2) StartCoroutine(TimerWait());
                if (!alphaON) alpha -= UnityEngine.Time.deltaTime / 5;
            }
            UnityEngine.Color bloodColor = UnityEngine.GUI.color;
            bloodColor.a = alpha;
            UnityEngine.GUI.color = bloodColor;
            UnityEngine.GUI.Label(new UnityEngine.Rect(0, 0, UnityEngine.Screen.width, UnityEngine.Screen.height), string.Empty, BloodSplat);
        }
    }
    public virtual IEnumerator TimerWait() {
        yield return new UnityEngine.WaitForSeconds(sec);
        alphaON = false;
    }
}
