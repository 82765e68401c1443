/*
 * Drives the main window and the seed phrase end to end on a SyntheticRom image. The first test
 * ticks every row of FormUI, changes a few controls, reads them back through GetSettings and runs
 * the program on the result. The second checks that a phrase is one word from each list, that it
 * gives the same image twice, and that a changed phrase gives a different image. Both tests write
 * spoilers.txt through SyntheticRom.Run.
 */
using System.IO;
using System.Linq;
using Xunit;
using static fe5Randomiser.Tests.SyntheticRom;
using Settings = fe5Randomiser.CoreProcess.RandomisationSettings;
using RandoMethod = fe5Randomiser.CoreProcess.RandoMethod;

namespace fe5Randomiser.Tests
{
    /// <summary>
    /// The main window and the seed phrase.
    /// </summary>
    public class WindowAndSeedTests
    {
        [Fact]
        public void WindowHandsItsControlsOnAndItsStartingNumbersRunOnceTicked()
        {
            byte[] rom = Build();
            using (FormUI form = new FormUI())
            {
                // The window fills the seed box on construction.
                Assert.NotEmpty(form.textBoxSeed.Text);
                foreach (FormUI.StandardRow row in new[] { form.rowCharBases, form.rowCharGrowths, form.rowCharClasses, form.rowSkills, form.rowMoveStars, form.rowLeadStars, form.rowPursuitCrit, form.rowFog, form.rowScrolls, form.rowClassBases, form.rowClassMove })
                {
                    row.Player.Checked = row.Boss.Checked = row.Generic.Checked = true;
                }
                form.rowFog.Var.Value = 200;
                form.rowScrolls.Method.SelectedItem = RandoMethod.Chaotic;
                form.weaponHit.Max.Value = 120;
                form.checkBoxItemShops.Checked = true;
                form.numericDifficultyGrowthMod.Value = 7;
                Settings settings = form.GetSettings();

                Assert.True(settings.CharBases.Player && settings.ClassMove.Generic);
                // The settings return the window's starting values for fields the test leaves
                // alone: Fog's special modifier stays off and the scroll minimum is -10.
                Assert.False(settings.Fog.SpecialModifier);
                Assert.Equal(200, settings.Fog.MinMax.Var);
                Assert.Equal(-10, settings.Scrolls.MinMax.Min);
                Assert.Equal(RandoMethod.Chaotic, settings.Scrolls.Method);
                // No weapon tick was set, so Weapons stays disabled, yet the hit maximum of 120
                // still carries over.
                Assert.False(settings.Weapons.Enabled);
                Assert.Equal(120, settings.Weapons.Hit.Max);
                Assert.True(settings.ItemShops);
                Assert.False(settings.ItemChests);
                Assert.Equal(7, settings.DifficultyGrowthMod);
                // Only the length is checked: the run must finish and return an image as large as
                // its input.
                Assert.Equal(rom.Length, Run(settings, rom, out string log).Length);
            }
        }

        [Fact]
        public void PhraseIsAWordFromEachListAndGivesTheSameSeedAndRom()
        {
            byte[] rom = Build();
            string phrase = SeedWords.GetNewSeedPhrase();
            string[] roles = File.ReadAllLines("Roles.txt"), names = File.ReadAllLines("Names.txt");
            // The phrase must equal some adjective, role and name joined with nothing between
            // them.
            Assert.Contains(File.ReadAllLines("Adjectives.txt"), a => roles.Any(r => names.Any(n => a + r + n == phrase)));
            // PhraseToSeed folds each character as 31 * h + c, starting from zero. For "ab", 'a'
            // is 97 and 'b' is 98, so the seed is 31 * 97 + 98 = 3105.
            Assert.Equal(31 * 97 + 98, SeedWords.PhraseToSeed("ab"));

            Settings settings = new Settings { CharBases = Row(0, 20, 50, RandoMethod.Chaotic), Fog = Row(1, 6, 100), ItemVillages = true };
            byte[] first = Run(settings, rom, out string _, SeedWords.PhraseToSeed(phrase));
            // The same phrase must give identical bytes on both runs. Adding "!" changes the seed,
            // and with Chaotic bases the image must change too.
            Assert.Equal(first, Run(settings, rom, out string _, SeedWords.PhraseToSeed(phrase)));
            Assert.NotEqual(first, Run(settings, rom, out string _, SeedWords.PhraseToSeed(phrase + "!")));
        }
    }
}
