// Plays the Unity host's part: sends Start, then an input line's event, FixedUpdate and prints the shader's values.
using System;
using System.Globalization;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

Screen.width = 1920;
Screen.height = 1080;
Material mat = new Material();
// The controls and the material are assigned before Start is sent, so Start can use them.
Explorer explorer = new Explorer { mat = mat, textBox = new TMP_InputField(), dropdown1 = new TMP_Dropdown(), sliderone = new Slider(), slidertwo = new Slider(), sliderthree = new Slider(), checkBox1 = new Toggle(), patternDropDown = new Dropdown() };
explorer.SendMessage("Start");
string line;
while ((line = Console.ReadLine()) != null)
{
    // The first word names the handler and the rest is its value, so "keys 3 W D" gives "keys" and
    // "3 W D".
    string[] words = line.Trim().Split(' ', 2);
    string value = words.Length > 1 ? words[1] : "";
    // When the value is not a number, number stays 0; the text cases use value instead.
    float.TryParse(value, CultureInfo.InvariantCulture, out float number);
    int ticks = 1;
    // Each case writes the control that the handler reads. Any other word sets nothing but is
    // still sent, so a line such as "tick" just runs one FixedUpdate.
    switch (words[0])
    {
        case "checkedSilderValue": explorer.sliderone.value = number; break;
        case "forSlidertwo": explorer.slidertwo.value = number; break;
        case "ChangedJuliaAngel": explorer.sliderthree.value = number; break;
        // bool.Parse accepts only "true" or "false", in any case, and throws otherwise.
        case "ClickOnCheckBox1": explorer.checkBox1.isOn = bool.Parse(value); break;
        case "dropdownChanged": explorer.dropdown1.captionText.text = value; break;
        case "patternDropdownChanged": explorer.patternDropDown.captionText.text = value; break;
        case "SetComplexNumber": explorer.textBox.text = value; break;
        case "keys":
            string[] keys = value.Split(' ');
            // The first token is the tick count, and the rest must name KeyCode members exactly,
            // or parsing throws.
            ticks = int.Parse(keys[0]);
            Input.keysDown.UnionWith(Array.ConvertAll(keys[1..], Enum.Parse<KeyCode>));
            break;
    }
    explorer.SendMessage(words[0]);
    for (int i = 0; i < ticks; i++)
    {
        explorer.SendMessage("FixedUpdate");
    }
    // Releasing the keys keeps them from carrying over to the next line.
    Input.keysDown.Clear();
    Vector4 a = mat.GetVector("_Area");
    // Each read throws if that name was never set on the material.
    Console.WriteLine(FormattableString.Invariant($"_Area ({a.x}, {a.y}, {a.z}, {a.w}) _Angle {mat.GetFloat("_Angle")} _Cx {mat.GetFloat("_Cx")} _Cy {mat.GetFloat("_Cy")} _IsMandel {mat.GetInt("_IsMandel")} _Color {mat.GetFloat("_Color")} _Repeat {mat.GetFloat("_Repeat")} _JuliaAngle {mat.GetFloat("_JuliaAngle")} _PatternId {mat.GetInt("_PatternId")} fullScreen {Screen.fullScreen}"));
}
