using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows its on or off sprite on the Image of its object.
/// </summary>
public class ToggleButtonImage : MonoBehaviour
{
    [SerializeField] Sprite onSprite;
    [SerializeField] Sprite offSprite;

    bool on;

    public bool isOn
    {
        get { return on; }
        set
        {
            on = value;
            GetComponent<Image>().sprite = on ? onSprite : offSprite;
        }
    }
}
