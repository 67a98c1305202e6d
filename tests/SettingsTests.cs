using Xunit;

namespace TxtToBrl.Tests
{
    /// <summary>The settings and dictionary menus, each run in a child with the main window
    /// (Harness.Settings.cs), where the dialogs are answered as a user would.</summary>
    public class SettingsTests
    {
        static void Job(string name)
        {
            string appData = TestEnv.NewAppData();
            Assert.True(TestEnv.RunHarness(name, appData, out string log) == 0, log);
        }

        [Fact] public void ConditionDialogIsSavedAndFollowedByEngineAndStatusBar() => Job(nameof(Harness.ConditionDialogIsSavedAndFollowedByEngineAndStatusBar));

        [Fact] public void PreferencesRefuseABadColourAndApplyAGoodChange() => Job(nameof(Harness.PreferencesRefuseABadColourAndApplyAGoodChange));

        [Fact] public void RegisteredWordIsUsedByTheNextTranslation() => Job(nameof(Harness.RegisteredWordIsUsedByTheNextTranslation));

        [Fact] public void ExportThenImportRestoresTheDictionary() => Job(nameof(Harness.ExportThenImportRestoresTheDictionary));

        [Fact] public void DifferenceDictionaryKeepsAUserEntry() => Job(nameof(Harness.DifferenceDictionaryKeepsAUserEntry));
    }
}
