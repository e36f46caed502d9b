/*
 * Drives a fractal shader material from keyboard and UI input. Each physics step, FixedUpdate
 * first applies held keys to the target pan, zoom and rotation. UpdateShader then eases the
 * displayed values toward those targets and writes them into the material's properties, together
 * with the color, repeat, Julia angle, pattern and constant c. UI callbacks only copy control
 * values into fields, and those values reach the shader on the next step.
 */
using Unity;
using UnityEngine;
using System;
using System.Matlab;
using TMPro;
using UnityEngine.UI;

public class Explorer : MonoBehaviour
{
    public Material mat;
    public float angle;
    public Vector2 pos;
    private float cx;
    private float cy;
    #region C
    public string C;
    public Complex c;
    #endregion
    public bool IsMandelbrot;
    /// <summary>
    /// These smoothed copies are what the shader receives. While lerping is on they trail pos,
    /// scale and angle.
    /// </summary>
    private Vector2 smoothPos;
    private float smoothScale;
    private float smoothAngle;
    public float scale = 1;

    //these values should be changed by the player using inputs
    public TMP_InputField textBox;
    public TMP_Dropdown dropdown1;
    public float color = 0;
    public float repeat;
    public float juliaAngel;
    public bool IsLerping;
    public Slider sliderone;
    public Slider slidertwo;
    public Slider sliderthree;
    public Toggle checkBox1;
    //////////////////////////////////////////////

    public Dropdown patternDropDown;
    private int patternId;

    public void checkedSilderValue()
    {
        color = sliderone.value;

    }

    public void forSlidertwo()
    {
        repeat = slidertwo.value;
    }

    // Start is called before the first frame update
    void Start()
    {
        IsLerping = true;
        IsMandelbrot = true;
        repeat = 1;
        patternId = 1;
        // scale is the width of the visible area in fractal units.
        scale = 5f;
    }
    public void pushHome()
    {
        scale = 5;
        pos = new Vector2(0, 0);
        angle = 0;
        angle =WrapAngle(angle);
        // Wrapping smoothAngle as well keeps the eased rotation from spinning through many extra
        // turns on its way back to 0.
        smoothAngle =WrapAngle( smoothAngle);
    }
    private float WrapAngle(float arg)
    {
        // The cast truncates toward zero, so the result keeps the sign of arg and stays within
        // (-2π, 2π). For example, 7 gives k=1 and returns about 0.717, while -7 gives k=-1 and
        // returns about -0.717.
        int k = (int)(arg * 0.5f / Mathf.PI);
        return arg - k * 2 * Mathf.PI;
    }
    public void ZoomIn()
    {
        scale *= 0.5f;
    }
    public void ZoomOut()
    {
        scale *= 2;
    }
    public void ChangedJuliaAngel()
    {
        juliaAngel = sliderthree.value;
    }
    public void ClickOnCheckBox1()
    {
        IsLerping = checkBox1.isOn;
    }
    public void IsFullScreen()
    {
        Screen.fullScreen = !Screen.fullScreen;
    }
    public void dropdownChanged()
    {
        // This compares the visible caption text, so the label must match exactly. Any other label
        // selects the Julia set.
        if (dropdown1.captionText.text == "Mandelbrot Set")
        {
            IsMandelbrot = true;
        }
        else
        {
            IsMandelbrot = false;
        }
    }
    public void patternDropdownChanged()
    {
        patternId = GetPatternID(patternDropDown.captionText.text);
    }
    public void SetComplexNumber()
    {
        C = textBox.text;
        
    }
    void Lerping()
    {
        if (IsLerping)
        {
            // Each call closes 3% of the remaining gap. After n steps, a zoom from 5 to 2.5 sits
            // at 2.5 + 2.5·0.97^n.
            smoothPos = Vector2.Lerp(smoothPos, pos, 0.03f);
            smoothScale = Mathf.Lerp(smoothScale, scale, 0.03f);
            smoothAngle = Mathf.Lerp(smoothAngle, angle, 0.03f);
        }
        else
        {
            smoothPos = pos;
            smoothScale = scale;
            smoothAngle = angle;
        }
    }

    private void UpdateShader()
    {
        Lerping();
        float aspect = (float) Screen.width / Screen.height;
        float width = smoothScale;
        float height = smoothScale;
        if (aspect > 1)
        {
            height /= aspect;
        }
        else
        {
            height /= aspect;
        }
        mat.SetVector("_Area",
            new Vector4(smoothPos.x, smoothPos.y, width, height));
        mat.SetFloat("_Angle", smoothAngle);
        try
        {
            // If parsing fails, c keeps its previous value, so a half-typed entry does not reset
            // the constant.
            c = Complex.Parse(C);
        }
        catch
        {
            
        }
       
        mat.SetFloat("_Cx", (float)c.X);
        mat.SetFloat("_Cy", (float)c.Y);
        //Set which kind of fractal is used
        mat.SetInt("_IsMandel", Convert.ToInt32(IsMandelbrot));
        mat.SetFloat("_Color", color);
        mat.SetFloat("_Repeat", repeat);
        mat.SetFloat("_JuliaAngle", juliaAngel);
        mat.SetInt("_PatternId", patternId);
    }

    /// <summary>
    /// Unknown labels fall back to 1, the same value as Dark.
    /// </summary>
    private int GetPatternID(string str)
    {
        switch (str)
        {
            case "Dark":
                return 1;
            case "Light":
                return 2;
            case "Colorfull":
                return 3;
            case "Texture":
                return 4;
            default:
                return 1;
                
        }
    }

    private void HandleInputs()
    {
        //Zoom In and Zoom Out
        if (Input.GetKey(KeyCode.KeypadPlus))
        {
            // This multiplies once per fixed step, so holding plus for 100 steps shrinks scale to
            // about 0.99^100 ≈ 0.366 of its value.
            scale *= 0.99f;
        }

        if (Input.GetKey(KeyCode.KeypadMinus))
        {
            scale *= 1.01f;
        }
        
        //Turn on the screen
        if (Input.GetKey(KeyCode.Q))
        {
            angle -= 0.03f;
        }

        if (Input.GetKey(KeyCode.E))
        {
            angle += 0.03f;
        }

        //Move on screen
        Vector2 moveDir = new Vector2(0.01f * scale, 0);
        float caz = Mathf.Cos(angle);
        float saz = Mathf.Sin(angle);
    
        // Rotating the step by angle makes A and D move along the screen's horizontal axis rather
        // than the fractal's.
        moveDir = new Vector2(caz * moveDir.x,moveDir.x * saz);
        if (Input.GetKey(KeyCode.A))
        {
            pos -= moveDir;
        }

        if (Input.GetKey(KeyCode.D))
        {
            pos += moveDir;
        }
    
        // Rotating 90° counterclockwise gives the screen's up direction for W and S.
        moveDir = new Vector2(-moveDir.y, moveDir.x);
        if (Input.GetKey(KeyCode.S))
        {
            pos -= moveDir;
        }

        if (Input.GetKey(KeyCode.W))
        {
            pos += moveDir;
        }
    }

    private void FixedUpdate()
    {
        // Inputs run before the shader update so this step's changes are included in the values
        // sent.
        HandleInputs();
        UpdateShader();
    }
}
