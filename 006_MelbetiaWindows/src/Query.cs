/*
 * Reverses the translation done when filling combo boxes: each Enum overload passes the control's
 * current text to Translator.Query.Enum to get the enum value, and Message shows an event's
 * message in a message box.
 */
using System;
using System.Windows.Forms;

namespace Melbetia.Windows
{
    public static class Query
    {
        public static T Enum<T>(this ComboBox comboBox, Translator.Translator translator) where T: Enum
        {
            if(comboBox == null)
            {
                // Without a control, the result is whatever SAM.Core.Query.Enum returns for the
                // name "Undefined", not default(T).
                return SAM.Core.Query.Enum<T>("Undefined");
            }

            return Translator.Query.Enum<T>(translator, comboBox.Text);
        }

        public static T Enum<T>(this ComboBoxFilterControl comboBoxFilterControl, Translator.Translator translator) where T: Enum
        {
            if(comboBoxFilterControl == null)
            {
                return SAM.Core.Query.Enum<T>("Undefined");
            }

            return Translator.Query.Enum<T>(translator, comboBoxFilterControl.Value);
        }

        public static void Message(this UserActionComplitedEventArgs userActionComplitedEventArgs)
        {
            // Null arguments and blank or whitespace-only messages show no box.
            if(userActionComplitedEventArgs == null || string.IsNullOrWhiteSpace(userActionComplitedEventArgs.Message))
            {
                return;
            }

            MessageBox.Show(userActionComplitedEventArgs.Message);
        }
    }
}
