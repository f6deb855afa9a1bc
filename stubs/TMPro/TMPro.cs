// Stand-in for TextMeshPro: text components, the input field and the dropdown keep what scripts
// set; nothing is drawn.
using System.Collections.Generic;
using UnityEngine;

namespace TMPro
{
    public class TMP_Text : Behaviour
    {
        internal override bool usesRect => true;

        public string text { get; set; } = "";
        public Color color { internal get; set; } = new Color(1, 1, 1, 1);

        public void SetText(string sourceText) => text = sourceText;

        public void SetText(string sourceText, bool syncTextInputBox) => text = sourceText;
    }

    public class TextMeshProUGUI : TMP_Text
    {
    }

    public class TextMeshPro : TMP_Text
    {
    }

    public class TMP_InputField : Behaviour
    {
        public string text { get; set; } = "";
    }

    public class TMP_Dropdown : Behaviour
    {
        internal List<string> options = new List<string>();
        internal int shown;

        /// <summary>
        /// Setting it neither clamps it to the options nor refreshes the shown value, as
        /// TextMeshPro's dropdown does.
        /// </summary>
        public int value { internal get; set; }

        public void ClearOptions() => options.Clear();

        public void AddOptions(List<string> options) => this.options.AddRange(options);

        public void RefreshShownValue() => shown = value;
    }
}
