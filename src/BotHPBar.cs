/*
 * Shows a bot's health as a red bar scaled to the health ratio and a white bar filling the rest,
 * facing the camera; Start fills unset references from parent, main camera and children.
 */
using UnityEngine;

public class BotHPBar : MonoBehaviour
{
    public AnimalBotController bot;
    public Transform camTrf;
    public Renderer rend;
    public Transform redBar;
    public Transform whiteBar;
    public float percentage;

    void Start()
    {
        if (bot == null)
        {
            bot = GetComponentInParent<AnimalBotController>();
        }
        if (camTrf == null)
        {
            camTrf = Camera.main.transform;
        }
        if (rend == null)
        {
            rend = GetComponentInChildren<Renderer>();
        }
    }

    void Update()
    {
        if (rend.isVisible)
        {
            // The cast avoids integer division; 30 of 120 gives 0.25.
            percentage = (float)bot.healthCurrent / bot.healthMax;
            redBar.localScale = new Vector3(percentage, redBar.localScale.y, redBar.localScale.z);
            // Both bars take the red bar's y and z scale, so their heights stay equal.
            whiteBar.localScale = new Vector3(1.0f - percentage, redBar.localScale.y, redBar.localScale.z);
            transform.rotation = camTrf.rotation;
        }
    }
}
