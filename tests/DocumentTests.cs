/*
 * Each test runs one named Harness job through TestEnv.RunHarness, over a new app-data folder made
 * by TestEnv.NewAppData. The test passes only when the job reports 0. The jobs cover opening,
 * moving through, splitting, joining, saving, closing and exporting a paragraph-by-paragraph
 * document.
 */
using Xunit;

namespace TxtToBrl.Tests
{
    public class DocumentTests
    {
        [Fact]
        public void Utf8TextDroppedAndShiftJisTextFromTheCommandLineOpenParagraphByParagraph()
        {
            // nameof ties the test to the Harness method, so renaming one without the other fails
            // to compile. The captured log is the assertion message, so it is printed only when
            // the job returns nonzero.
            Assert.True(TestEnv.RunHarness(nameof(Harness.Utf8TextDroppedAndShiftJisTextFromTheCommandLineOpenParagraphByParagraph), TestEnv.NewAppData(), out string log) == 0, log);
        }

        [Fact]
        public void JumpWindowAndBookmarkMoveToTheirParagraph()
        {
            Assert.True(TestEnv.RunHarness(nameof(Harness.JumpWindowAndBookmarkMoveToTheirParagraph), TestEnv.NewAppData(), out string log) == 0, log);
        }

        [Fact]
        public void SplitAtTheCaretThenJoinKeepsTheRecordsInStep()
        {
            Assert.True(TestEnv.RunHarness(nameof(Harness.SplitAtTheCaretThenJoinKeepsTheRecordsInStep), TestEnv.NewAppData(), out string log) == 0, log);
        }

        [Fact]
        public void BestWrittenAndOpenedGivesTheSameRecordsAndClosesUnasked()
        {
            Assert.True(TestEnv.RunHarness(nameof(Harness.BestWrittenAndOpenedGivesTheSameRecordsAndClosesUnasked), TestEnv.NewAppData(), out string log) == 0, log);
        }

        [Fact]
        public void ClosingAChangedDocumentAsksToSave()
        {
            Assert.True(TestEnv.RunHarness(nameof(Harness.ClosingAChangedDocumentAsksToSave), TestEnv.NewAppData(), out string log) == 0, log);
        }

        [Fact]
        public void TextExportHoldsTheUnvisitedParagraphs()
        {
            Assert.True(TestEnv.RunHarness(nameof(Harness.TextExportHoldsTheUnvisitedParagraphs), TestEnv.NewAppData(), out string log) == 0, log);
        }
    }
}
