/*
 * Spawns floating text labels from a prefab under a given parent and styles each one by its first
 * character: text starting with + or - uses the number font, anything else the message font in
 * yellow. Only the overload that takes scale and speed configures the prefab's FloatingText
 * component.
 */
using UnityEngine;

public class FloatingTextManager : MonoBehaviour
{
    public GameObject floatingTextPrefab;

    public UIFont _numberFont;
    public UIFont _messageFont;

    private static FloatingTextManager _instance;
    /// <summary>
    /// Holds only the most recently spawned label; earlier ones are not tracked.
    /// </summary>
    private GameObject _currentText;

    // Use this for initialization
    void Start ()
    {
        _instance = this;
    }

    public static FloatingTextManager GetInstance()
    {
        return _instance;
    }

    public void DisplayTextAt(Transform parent, float x, float y, string message, float scale, float floatSpeed)
    {

        _currentText = Instantiate(floatingTextPrefab) as GameObject;
        _currentText.transform.parent = parent;
        _currentText.transform.localScale = new Vector3(scale, scale, scale);
        _currentText.transform.localPosition = new Vector3(x, y, -2);
        
        
        FloatingText ft = _currentText.GetComponent(typeof(FloatingText)) as FloatingText;
        ft.SetXStep(floatSpeed);
        
        // The prefab must have a child named textLabel with a UILabel; a null message throws at
        // StartsWith, while an empty one falls to the message branch.
        UILabel _label = _currentText.transform.FindChild("textLabel").GetComponent(typeof(UILabel)) as UILabel;
        _label.text = message;

        if (message.StartsWith("+"))
        {
            // In this overload text starting with + is black, whereas the overload below draws it
            // green; text starting with - is red in both.
            _label.color = new Color(0, 0, 0, 1.0f) ;
            _label.font = _numberFont;
            // Called after the font is set so the label is sized for the new font.
            _label.MakePixelPerfect();
        }
        else if (message.StartsWith("-"))
        {
            _label.color = new Color(1, 0, 0, 1.0f);
            _label.font = _numberFont;
            _label.MakePixelPerfect();
        }
        else
        {
            _label.color = new Color(1, 1, 0, 1.0f);
            _label.font = _messageFont;
            _label.MakePixelPerfect();
        }
    }

    public void DisplayTextAt(Transform parent, float x, float y, string message)
    {
        _currentText = Instantiate(floatingTextPrefab) as GameObject;
        _currentText.transform.parent = parent;
        // Unit scale, and no SetXStep call is made on the FloatingText component here.
        _currentText.transform.localScale = new Vector3(1, 1, 1);
        _currentText.transform.localPosition = new Vector3(x, y, -2);
        
        UILabel _label = _currentText.transform.FindChild("textLabel").GetComponent(typeof(UILabel)) as UILabel;
        _label.text = message;

        if (message.StartsWith("+"))
        {
            _label.color = new Color(0, 1, 0, 1);
            _label.font = _numberFont;
            _label.MakePixelPerfect();
        }
        else if (message.StartsWith("-"))
        {
            _label.color = new Color(1, 0, 0, 1);
            _label.font = _numberFont;
            _label.MakePixelPerfect();
        }
        else
        {
            _label.color = new Color(1, 1,0 , 1);
            _label.font = _messageFont;
            _label.MakePixelPerfect();
        }
    }


}
