/*
 * Helpers around a Translator: mapping CSV type names to categories and language names to country
 * codes, picking a text encoding, reverse-looking up enum values from translated text, building
 * and resolving dotted control paths, and wrappers that tolerate a null translator and fall back
 * to default text. Translation.TrySetText relies on Id and TryGetControl to find nested controls
 * named in the CSV. Where an extension here has the same signature as a Translator instance
 * method, a call written as translator.Method(...) binds to the instance method, so the extension
 * runs only when called as Query.Method(translator, ...).
 */
using SAM.Core;
using SAM.Core.Windows;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Resources;
using System.Windows.Forms;

namespace Melbetia.Translator
{
    public static class Query
    {
        /// <summary>
        /// Trims and lower-cases the input, so " Ribbon " and "RIBBONITEM" both give RibbonItem,
        /// and blank input gives Undefined. Text the switch doesn't list goes to
        /// SAM.Core.Query.Enum, and an Undefined result from it becomes Control. "control" itself
        /// is not listed and ends up as Control either way.
        /// </summary>
        public static Category Category(string text)
        {
            if (string.IsNullOrWhiteSpace(text))
                return Melbetia.Translator.Category.Undefined;

            string text_Temp = text.Trim().ToLower();
            switch(text_Temp)
            {
                case "message":
                    return Melbetia.Translator.Category.Message;
                case "ribbon":
                case "ribbonitem":
                    return Melbetia.Translator.Category.RibbonItem;
                case "excel":
                    return Melbetia.Translator.Category.Excel;
                case "other":
                    return Melbetia.Translator.Category.Other;
                case "enumerator":
                    return Melbetia.Translator.Category.Enum;
                case "text":
                    return Melbetia.Translator.Category.Text;

            }

            Category result = SAM.Core.Query.Enum<Category>(text);
            if(result == Melbetia.Translator.Category.Undefined)
                result = Melbetia.Translator.Category.Control;
            return result;
        }

        /// <summary>
        /// Matches trimmed, lower-cased names: polish gives Poland, german gives Germany, austria
        /// gives Austria, and anything else, english included, gives None.
        /// </summary>
        public static CountryCode CountryCode(string language)
        {
            if (string.IsNullOrWhiteSpace(language))
                return SAM.Core.CountryCode.None;

            string text = language.ToLower().Trim();
            switch (text)
            {
                case "polish":
                    return SAM.Core.CountryCode.Poland;

                case "german":
                    return SAM.Core.CountryCode.Germany;

                case "austria":
                    return SAM.Core.CountryCode.Austria;
            }

            return SAM.Core.CountryCode.None;
        }

        /// <summary>
        /// Reads Language as stored, so a translator whose language has not been chosen yet gives
        /// None.
        /// </summary>
        public static CountryCode CountryCode(this Translator translator)
        {
            if (translator == null)
                return SAM.Core.CountryCode.None;

            return CountryCode(translator.Language);
        }

        /// <summary>
        /// Starts from code page 1250, falling back to Encoding.Default when GetEncoding throws
        /// because that code page is unavailable. Only a language that parses as German switches
        /// the result to UTF-8.
        /// </summary>
        public static System.Text.Encoding Encoding(this Translator translator)
        {
            System.Text.Encoding result = null;

            try
            {
                result = System.Text.Encoding.GetEncoding(1250);
            }
            catch
            {
                result = System.Text.Encoding.Default;
            }

            Language? language = translator?.GetLanguage();
            if(language  != null && language == Language.German)
            {
                result = System.Text.Encoding.UTF8;
                if (result == null)
                    result = System.Text.Encoding.Default;
            }

            return result;
        }

        /// <summary>
        /// Returns the first enum value whose translation in the current language equals text
        /// exactly (ordinal, case-sensitive). The call binds to Translator.TranslateEnum(Enum),
        /// which gives null for untranslated values, so unlike TryGetEnum this never matches a
        /// plain Description.
        /// </summary>
        public static T Enum<T>(this Translator translator, string text) where T : Enum
        {
            if(translator == null || string.IsNullOrWhiteSpace(text))
                return SAM.Core.Query.Enum<T>("Undefined");

            foreach(T value in (T[])System.Enum.GetValues(typeof(T)))
            {
                string value_Temp = translator.TranslateEnum(value);
                if (text.Equals(value_Temp))
                    return value;
            }

            return SAM.Core.Query.Enum<T>("Undefined");
        }

        /// <summary>
        /// Same reverse lookup against a named language; it neither reads nor sets the translator's
        /// current language.
        /// </summary>
        public static T Enum<T>(this Translator translator, string language, string text) where T : Enum
        {
            if (translator == null || string.IsNullOrWhiteSpace(text) || string.IsNullOrWhiteSpace(language))
                return SAM.Core.Query.Enum<T>("Undefined");

            foreach (T value in (T[])System.Enum.GetValues(typeof(T)))
            {
                string value_Temp = translator.TranslateEnum_ByLanguage(language, value);
                if(text.Equals(value_Temp))
                    return value;
            }

            return SAM.Core.Query.Enum<T>("Undefined");
        }

        /// <summary>
        /// Builds a dotted path from the topmost ancestor down, e.g. button1 in panel1 on MainForm
        /// gives MainForm.panel1.button1. When an ancestor's Id comes out empty no prefix is added,
        /// so a child of an unnamed root is just its own name.
        /// </summary>
        public static string Id(this Control control)
        {
            if (control == null)
                return null;

            string result = control.Name;

            if (control.Parent != null)
            {
                string parentName = Id(control.Parent);
                if (!string.IsNullOrEmpty(parentName))
                    result = string.Format("{0}.{1}", parentName, result);
            }

            return result;
        }

        /// <summary>
        /// Uses the Other-category translation of id as a resource name, so each language column
        /// can name its own image. Any missing piece, whether translator, manager, translation or
        /// resource, returns defaultImage.
        /// </summary>
        public static Image Image(this Translator translator, ResourceManager resourceManager, string id, Image defaultImage)
        {
            if (translator == null || resourceManager == null || string.IsNullOrEmpty(id))
                return defaultImage;

            string name = translator.TranslateOther(id);
            if(string.IsNullOrWhiteSpace(name))
                return defaultImage;

            Image result = resourceManager.GetObject(name) as Image;
            if (result == null)
                return defaultImage;

            return result;
        }

        /// <summary>
        /// Shows the translated message, else defaultText. Nothing is shown when both are null, and
        /// a null translator shows defaultText untranslated.
        /// </summary>
        public static void Message(this Translator translator, int id, string defaultText)
        {
            if (translator == null)
            {
                if (defaultText == null)
                    return;

                MessageBox.Show(defaultText);
                return;
            }

            string text = translator.TranslateMessage(id, defaultText);
            if (text == null)
                text = defaultText;

            if(text == null)
                return;

            MessageBox.Show(text);
        }

        public static void TranslateControl(this Translator translator, Control control)
        {
            if (translator == null)
                return;

            translator.TranslateControl(control);
        }

        public static string TranslateEnum(this Translator translator, Enum @enum)
        {
            if (@enum == null)
                return null;

            if (translator == null)
                return SAM.Core.Query.Description(@enum);
            else
                return translator.TranslateEnum(@enum, SAM.Core.Query.Description(@enum));

        }

        public static string TranslateMessage(this Translator translator, int id, string defaultText)
        {
            if (translator == null)
            {
                if (defaultText == null)
                    return null;

                return defaultText;
            }

            string result = translator.TranslateMessage(id, defaultText);
            if (result == null)
                result = defaultText;

            return result;
        }

        /// <summary>
        /// These three wrappers return defaultText for a blank id or a null translator. Otherwise
        /// they defer to the instance overloads, which also return defaultText when nothing is
        /// found.
        /// </summary>
        public static string TranslateOther(this Translator translator, string id, string defaultText)
        {
            if (string.IsNullOrWhiteSpace(id) || translator == null)
                return defaultText;

            return translator.TranslateOther(id, defaultText);
        }

        public static string TranslateRibbonItem(this Translator translator, string id, string defaultText)
        {
            if (string.IsNullOrWhiteSpace(id) || translator == null)
                return defaultText;

            return translator.TranslateRibbonItem(id, defaultText);
        }

        public static string TranslateText(this Translator translator, string id, string defaultText)
        {
            if (string.IsNullOrWhiteSpace(id) || translator == null)
                return defaultText;

            return translator.TranslateText(id, defaultText);
        }

        /// <summary>
        /// Resolves a dotted id among the controls returned by SAM.Core.Windows.Query.Controls in
        /// three passes: an exact Id match, then an Id ending with id, then an Id that starts with
        /// id's first segment and ends with the rest. The first pass records each Id so later
        /// passes don't rebuild them, and in each pass the first hit in list order wins.
        /// </summary>
        public static bool TryGetControl(this Control control, string id, out Control result)
        {
            result = null;

            if (control == null || string.IsNullOrWhiteSpace(id))
                return false;

            List<Control> controls = SAM.Core.Windows.Query.Controls<Control>(control);
            if (controls == null)
                return false;

            List<Tuple<string, Control>> tuples = new List<Tuple<string, Control>>();
            foreach (Control control_Temp in controls)
            {
                string id_Temp = Id(control_Temp);
                if (id.Equals(id_Temp))
                {
                    result = control_Temp;
                    return true;
                }

                tuples.Add(new Tuple<string, Control>(id_Temp, control_Temp));

            }

            if(tuples != null)
            {
                foreach(Tuple<string, Control> tuple in tuples)
                {
                    // Suffix pass: "panel1.button1" finds "MainForm.panel1.button1". This is a
                    // plain character test, not a segment-by-segment one.
                    if (tuple.Item1.EndsWith(id))
                    {
                        result = tuple.Item2;
                        return true;
                    }
                }

                // Gap pass: "MainForm.button1" splits into "MainForm" and "button1", which still
                // matches "MainForm.panel1.button1" when intermediate containers were left out of
                // the CSV id.
                List<string> values = id.Split('.')?.ToList();
                if(values.Count > 1)
                {
                    string start = values[0];
                    values.RemoveAt(0);
                    string end = string.Join(".", values);
                    
                    foreach (Tuple<string, Control> tuple in tuples)
                    {
                        string text = tuple.Item1;
                        if (text.StartsWith(start) && text.EndsWith(end))
                        {
                            result = tuple.Item2;
                            return true;
                        }
                    }
                }
            }

            return false;
        }

        public static bool TryGetEnum<T>(this Translator translator, string text, out T @enum) where T : Enum
        {
            @enum = default;

            if (translator == null || string.IsNullOrWhiteSpace(text))
                return false;

            foreach (T value in (T[])System.Enum.GetValues(typeof(T)))
            {
                string value_Temp = TranslateEnum(translator, value);
                if (value_Temp == text)
                {
                    @enum = value;
                    return true;
                }
            }

            return false;
        }
    }
}
