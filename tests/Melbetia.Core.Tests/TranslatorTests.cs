/*
 * Loads the translations shipped beside the test assembly and checks lookups by ribbon key, enum,
 * message number and other key, the Polish column, and a missing folder.
 */
using Melbetia.Core;
using System;
using System.IO;
using Xunit;

namespace Melbetia.Core.Tests
{
    public class TranslatorTests
    {
        private static Translator.Translator Translator(string language)
        {
            string path = Path.Combine(Path.GetDirectoryName(typeof(TranslatorTests).Assembly.Location), "Resources", "Translations");
            Translator.Translator translator = Melbetia.Translator.Create.Translator(path);
            translator.Language = language;
            return translator;
        }

        [Fact]
        public void ShippedTranslationsTranslateInTheAddInsLanguage()
        {
            Translator.Translator translator = Translator("English");

            Assert.Equal(Melbetia.Translator.Language.English, translator.GetLanguage());
            // The parts come back joined by Environment.NewLine and in another order than the
            // default passed in, so the text is read from the file, not the fallback.
            Assert.Equal("Obnero" + Environment.NewLine + "System", Melbetia.Translator.Query.TranslateRibbonItem(translator, "PushButton_InsertObneroSystem", "System\nObnero"));
            Assert.Equal("Yes", translator.TranslateEnum(YesNo.Yes, "TAK"));
            Assert.Equal("Cannot load family symbol", translator.TranslateMessage(22, "Nie można załadować symbolu rodziny"));
            // A key missing from the files gives back the default unchanged.
            Assert.Equal("Domyślny", translator.TranslateOther("ToolTip.Unknown", "Domyślny"));
        }

        [Fact]
        public void PolishIsReadFromItsOwnColumn()
        {
            Assert.Equal("Zawiesia", Translator("Polish").TranslateRibbonItem("PushButton_DuctsSuspension", null));
        }

        [Fact]
        public void MissingFileGivesNoTranslator()
        {
            // A new GUID under the temp folder names a path that does not exist, for which Create
            // returns null.
            Assert.Null(Melbetia.Translator.Create.Translator(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString())));
        }
    }
}
