/*
 * Extension methods that fill combo boxes and tooltips with translated enum names. The ComboBox
 * and ComboBoxFilterControl overloads both hand their Items collection to the ObjectCollection
 * AddRange. That overload translates each value through Translator.Query.TranslateEnum and adds
 * the text. SetText selects a value by its translated text. Query.Enum in this namespace maps the
 * shown text back to a value, so both sides need the same translator.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Melbetia.Translator;

namespace Melbetia.Windows
{
    public static class Modify 
    {
        public static List<T> AddRange<T>(this ComboBox comboBox, Translator.Translator translator, IEnumerable<T> enums) where T: Enum
        {
            if(comboBox == null || enums == null)
            {
                return null;
            }

            return AddRange(comboBox.Items, translator, enums);
        }

        public static List<T> AddRange<T>(this ComboBoxFilterControl comboBoxFilterControl, Translator.Translator translator, IEnumerable<T> enums) where T : Enum
        {
            if(comboBoxFilterControl == null || enums == null)
            {
                return null;
            }

            return AddRange(comboBoxFilterControl.Items, translator, enums);
        }

        public static List<T> AddRange<T>(this ComboBox.ObjectCollection objectCollection, Translator.Translator translator, IEnumerable<T> enums) where T : Enum
        {
            if (objectCollection == null || enums == null)
            {
                return null;
            }

            // Holds only the enums whose text was added, in order, so result[i] matches the i-th
            // item this call appended; e.g. for {A, B, C} where B translates to empty, two items
            // are added and the result is [A, C].
            List<T> result = new List<T>();
            foreach (T @enum in enums)
            {
                string item_Text = Translator.Query.TranslateEnum(translator, @enum);
                // Values without a translation are skipped entirely, neither shown in the list nor
                // returned.
                if (string.IsNullOrEmpty(item_Text))
                {
                    continue;
                }

                objectCollection.Add(item_Text);

                result.Add(@enum);
            }

            return result;
        }

        public static bool SetText<T>(this ComboBox comboBox, Translator.Translator translator, T @enum) where T : Enum
        {
            if (comboBox == null || @enum == null)
            {
                return false;
            }

            string text = Translator.Query.TranslateEnum(translator, @enum);
            comboBox.Text = text;

            // Reads the text back after assigning it, so the result is false when the control's
            // Text does not end up equal to the translated string.
            return comboBox.Text == text;
        }

        public static bool SetText<T>(this ComboBoxFilterControl comboBoxFilterControl, Translator.Translator translator, T @enum) where T : Enum
        {
            if (comboBoxFilterControl == null || @enum == null)
            {
                return false;
            }

            string text = Translator.Query.TranslateEnum(translator, @enum);
            comboBoxFilterControl.Value = text;

            return comboBoxFilterControl.Value == text;
        }

        public static void SetToolTip<T>(this ToolTip toolTip, Control control, Translator.Translator translator, T @enum) where T: Enum
        {
            if(toolTip == null || @enum == null || control == null)
            {
                return;
            }

            string toolTip_Text = Translator.Query.TranslateEnum(translator, @enum);
            // An empty translation returns early and leaves any tooltip already set on the control
            // unchanged.
            if(string.IsNullOrEmpty(toolTip_Text))
            {
                return;
            }

            toolTip.SetToolTip(control, toolTip_Text);
        }
    }
}
