/*
 * Wires the designer-built controls to the randomiser. At startup and on request the seed box gets
 * a fresh phrase, and Browse records the chosen ROM path. On Randomise, GetSettings gathers every
 * control into one settings object, the seed phrase becomes a seed, and both go with the path to
 * CoreProcess.RunProgram. A non-null result is written to a file picked in a save dialog, and
 * romPath is the one piece of state the Browse and Randomise handlers share.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace fe5Randomiser
{
    /// <summary>
    /// The main window: a clean ROM, a seed phrase and the options go in, and the randomised ROM is
    /// saved where the user chooses.
    /// </summary>
    public partial class FormUI : Form
    {
        /// <summary>
        /// Stays null until a file is chosen, so Randomise with none reaches RunProgram's own
        /// "No ROM selected!" message.
        /// </summary>
        private string romPath;

        /// <summary>
        /// Both dialogs use this filter: pairs of description and pattern split by '|', so the
        /// first entry lists .sfc and .smc together and the second allows any file.
        /// </summary>
        private static readonly string romFilter = "ROM files (*.sfc;*.smc)|*.sfc;*.smc|All files (*.*)|*.*";

        public FormUI()
        {
            // InitializeComponent has to run first, because it is what creates textBoxSeed;
            // setting its text earlier would hit a null field.
            InitializeComponent();
            textBoxSeed.Text = SeedWords.GetNewSeedPhrase();
        }

        private void buttonBrowse_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                dialog.Filter = romFilter;
                // Cancelling leaves romPath and the box as they were, so an earlier choice is
                // kept.
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    romPath = dialog.FileName;
                    textBoxRom.Text = romPath;
                }
            }
        }

        private void buttonNewSeed_Click(object sender, EventArgs e)
        {
            textBoxSeed.Text = SeedWords.GetNewSeedPhrase();
        }

        private void buttonRandomise_Click(object sender, EventArgs e)
        {
            // The settings and the seed are read from the controls at the moment of the click, so
            // any phrase typed over the generated one decides the seed.
            byte[] rom = CoreProcess.RunProgram(GetSettings(), SeedWords.PhraseToSeed(textBoxSeed.Text), romPath);

            // On null, RunProgram has already shown why.
            if (rom == null) return;

            using (SaveFileDialog dialog = new SaveFileDialog())
            {
                dialog.Filter = romFilter;
                // Cancelling here throws the randomised bytes away, and Randomise has to be run
                // again to get them.
                if (dialog.ShowDialog() != DialogResult.OK) return;
                // Any exception from the write is not caught in this handler.
                File.WriteAllBytes(dialog.FileName, rom);
                MessageBox.Show($"The randomised ROM was saved to {dialog.FileName}.\nThe spoiler log is spoilers.txt in the program's folder.", "Saved");
            }
        }

        /// <summary>
        /// The settings that RunProgram reads, taken from the controls.
        /// </summary>
        internal CoreProcess.RandomisationSettings GetSettings()
        {
            // Each row's Read takes its controls' values at call time. The two trailing weapon
            // flags are always false here, as the form has no controls for them. The growth mod
            // cast cannot overflow, since AddNumber limits the box to -255..255.
            return new CoreProcess.RandomisationSettings
            {
                CharBases = rowCharBases.Read(),
                CharGrowths = rowCharGrowths.Read(),
                CharClasses = rowCharClasses.Read(),
                Skills = rowSkills.Read(),
                MoveStars = rowMoveStars.Read(),
                LeadStars = rowLeadStars.Read(),
                PursuitCrit = rowPursuitCrit.Read(),
                Fog = rowFog.Read(),
                Scrolls = rowScrolls.Read(),
                ClassBases = rowClassBases.Read(),
                ClassMove = rowClassMove.Read(),
                Weapons = new CoreProcess.RandomisationSettings.WeaponSettings(checkBoxWeapons.Checked, weaponDamage.Read(), weaponHit.Read(), weaponCrit.Read(), weaponWeight.Read(), weaponDurability.Read(), false, false),
                Promotions = checkBoxPromotions.Checked,
                PrfLocks = checkBoxPrfLocks.Checked,
                FireHealPreps = checkBoxFireHealPreps.Checked,
                AllTerrain = checkBoxAllTerrain.Checked,
                GenericCharacterRando = checkBoxGenericCharacterRando.Checked,
                GenericFactionsPreserved = checkBoxGenericFactionsPreserved.Checked,
                GenericIncludeBallista = checkBoxGenericIncludeBallista.Checked,
                EquipmentAllRando = checkBoxEquipmentAllRando.Checked,
                DifficultyGrowths = checkBoxDifficultyGrowths.Checked,
                DifficultyFixedGrowthBoost = checkBoxDifficultyFixedGrowthBoost.Checked,
                DifficultyGrowthMod = (int)numericDifficultyGrowthMod.Value,
                ItemShops = checkBoxItemShops.Checked,
                ItemChests = checkBoxItemChests.Checked,
                ItemVillages = checkBoxItemVillages.Checked,
                ItemGives = checkBoxItemGives.Checked
            };
        }
    }
}
