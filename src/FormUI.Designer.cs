using System;
using System.Linq;
using System.Windows.Forms;

namespace fe5Randomiser
{
    partial class FormUI
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Row helpers

        /// <summary>
        /// Min, Max and Var number boxes on one line. Negatives are allowed, since a scroll minimum
        /// is below zero.
        /// </summary>
        internal class RangeRow
        {
            internal NumericUpDown Min, Max, Var;

            internal RangeRow(Control parent, string name, int y, int min, int max, int var)
            {
                AddLabel(parent, name, 12, y);
                Min = AddNumber(parent, 300, y, min);
                Max = AddNumber(parent, 370, y, max);
                Var = AddNumber(parent, 440, y, var);
            }

            internal CoreProcess.RandomisationSettings.MinMaxVar Read()
            {
                return new CoreProcess.RandomisationSettings.MinMaxVar((int)Min.Value, (int)Max.Value, (int)Var.Value);
            }
        }

        /// <summary>
        /// One RandomisationStandardRow: Player, Boss and Generic boxes, the range, the method and
        /// the Special box. Every row starts unticked.
        /// </summary>
        internal class StandardRow : RangeRow
        {
            internal CheckBox Player, Boss, Generic, Special;
            internal ComboBox Method;

            internal StandardRow(Control parent, string name, int y, int min, int max, int var) : base(parent, name, y, min, max, var)
            {
                Player = AddCheckBox(parent, "", 130, y);
                Boss = AddCheckBox(parent, "", 185, y);
                Generic = AddCheckBox(parent, "", 240, y);
                Method = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new System.Drawing.Point(510, y), Width = 130 };
                Method.Items.AddRange(Enum.GetValues(typeof(CoreProcess.RandoMethod)).Cast<object>().ToArray());
                Method.SelectedIndex = 0;
                parent.Controls.Add(Method);
                Special = AddCheckBox(parent, "", 660, y);
            }

            internal new CoreProcess.RandomisationSettings.RandomisationStandardRow Read()
            {
                CoreProcess.RandomisationSettings.MinMaxVar range = base.Read();
                return new CoreProcess.RandomisationSettings.RandomisationStandardRow(Player.Checked, Boss.Checked, Generic.Checked, range.Min, range.Max, range.Var, (CoreProcess.RandoMethod)Method.SelectedItem, Special.Checked);
            }
        }

        private static void AddLabel(Control parent, string text, int x, int y)
        {
            parent.Controls.Add(new Label { Text = text, Location = new System.Drawing.Point(x, y + 3), AutoSize = true });
        }

        private static CheckBox AddCheckBox(Control parent, string text, int x, int y)
        {
            CheckBox checkBox = new CheckBox { Text = text, Location = new System.Drawing.Point(x, y), AutoSize = true };
            parent.Controls.Add(checkBox);
            return checkBox;
        }

        private static NumericUpDown AddNumber(Control parent, int x, int y, int value)
        {
            NumericUpDown number = new NumericUpDown { Minimum = -255, Maximum = 255, Value = value, Location = new System.Drawing.Point(x, y), Width = 60 };
            parent.Controls.Add(number);
            return number;
        }

        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();

            // ROM and seed
            AddLabel(this, "Clean ROM", 12, 12);
            this.textBoxRom = new TextBox { ReadOnly = true, Location = new System.Drawing.Point(130, 12), Width = 440 };
            this.Controls.Add(this.textBoxRom);
            this.buttonBrowse = new Button { Text = "Browse...", Location = new System.Drawing.Point(580, 11), Width = 110 };
            this.buttonBrowse.Click += new EventHandler(this.buttonBrowse_Click);
            this.Controls.Add(this.buttonBrowse);
            AddLabel(this, "Seed phrase", 12, 42);
            this.textBoxSeed = new TextBox { Location = new System.Drawing.Point(130, 42), Width = 440 };
            this.Controls.Add(this.textBoxSeed);
            this.buttonNewSeed = new Button { Text = "New seed", Location = new System.Drawing.Point(580, 41), Width = 110 };
            this.buttonNewSeed.Click += new EventHandler(this.buttonNewSeed_Click);
            this.Controls.Add(this.buttonNewSeed);

            // standard rows
            int y = 76;
            AddLabel(this, "Player", 122, y);
            AddLabel(this, "Boss", 180, y);
            AddLabel(this, "Generic", 230, y);
            AddLabel(this, "Min", 300, y);
            AddLabel(this, "Max", 370, y);
            AddLabel(this, "Var", 440, y);
            AddLabel(this, "Method", 510, y);
            AddLabel(this, "Special", 645, y);
            this.rowCharBases = new StandardRow(this, "Char bases", y += 24, 0, 20, 50);
            this.rowCharGrowths = new StandardRow(this, "Char growths", y += 26, 0, 100, 50);
            this.rowCharClasses = new StandardRow(this, "Char classes", y += 26, 0, 20, 50);
            this.rowSkills = new StandardRow(this, "Skills", y += 26, 0, 3, 50);
            this.rowMoveStars = new StandardRow(this, "Move stars", y += 26, 0, 5, 50);
            this.rowLeadStars = new StandardRow(this, "Lead stars", y += 26, 0, 5, 50);
            this.rowPursuitCrit = new StandardRow(this, "Pursuit crit", y += 26, 0, 5, 50);
            this.rowFog = new StandardRow(this, "Fog", y += 26, 1, 6, 100);
            this.rowScrolls = new StandardRow(this, "Scrolls", y += 26, -10, 20, 50);
            this.rowClassBases = new StandardRow(this, "Class bases", y += 26, 0, 20, 50);
            this.rowClassMove = new StandardRow(this, "Class move", y += 26, 4, 8, 50);

            // weapons
            this.checkBoxWeapons = AddCheckBox(this, "Weapons", 12, y += 34);
            this.weaponDamage = new RangeRow(this, "  Damage", y += 26, 0, 30, 50);
            this.weaponHit = new RangeRow(this, "  Hit", y += 26, 30, 150, 50);
            this.weaponCrit = new RangeRow(this, "  Crit", y += 26, 0, 50, 50);
            this.weaponWeight = new RangeRow(this, "  Weight", y += 26, 0, 25, 50);
            this.weaponDurability = new RangeRow(this, "  Durability", y += 26, 1, 80, 50);

            // other options
            int x = 12;
            this.checkBoxPromotions = AddCheckBox(this, "Promotions", x, y += 34);
            this.checkBoxPrfLocks = AddCheckBox(this, "Remove prf locks", x, y + 24);
            this.checkBoxFireHealPreps = AddCheckBox(this, "Fire/Heal in preps", x, y + 48);
            this.checkBoxAllTerrain = AddCheckBox(this, "All terrain", x, y + 72);
            this.checkBoxItemShops = AddCheckBox(this, "Shop items", x, y + 96);
            x = 250;
            this.checkBoxGenericCharacterRando = AddCheckBox(this, "Generic units", x, y);
            this.checkBoxGenericFactionsPreserved = AddCheckBox(this, "Keep factions", x, y + 24);
            this.checkBoxGenericIncludeBallista = AddCheckBox(this, "Include ballistas", x, y + 48);
            this.checkBoxEquipmentAllRando = AddCheckBox(this, "All equipment", x, y + 72);
            this.checkBoxItemChests = AddCheckBox(this, "Chest items", x, y + 96);
            x = 490;
            this.checkBoxDifficultyGrowths = AddCheckBox(this, "Difficulty growths", x, y);
            this.checkBoxDifficultyFixedGrowthBoost = AddCheckBox(this, "Fixed unit boost", x, y + 24);
            AddLabel(this, "Growth mod", x, y + 48);
            this.numericDifficultyGrowthMod = AddNumber(this, x + 110, y + 48, 10);
            this.checkBoxItemVillages = AddCheckBox(this, "Village items", x, y + 72);
            this.checkBoxItemGives = AddCheckBox(this, "Event items", x, y + 96);

            this.buttonRandomise = new Button { Text = "Randomise", Location = new System.Drawing.Point(580, y + 134), Width = 110, Height = 30 };
            this.buttonRandomise.Click += new EventHandler(this.buttonRandomise_Click);
            this.Controls.Add(this.buttonRandomise);

            // FormUI
            this.ClientSize = new System.Drawing.Size(710, y + 180);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Text = "fe5Randomiser";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private TextBox textBoxRom;
        internal TextBox textBoxSeed;
        private Button buttonBrowse;
        private Button buttonNewSeed;
        private Button buttonRandomise;
        internal StandardRow rowCharBases, rowCharGrowths, rowCharClasses, rowSkills, rowMoveStars, rowLeadStars, rowPursuitCrit, rowFog, rowScrolls, rowClassBases, rowClassMove;
        internal CheckBox checkBoxWeapons;
        internal RangeRow weaponDamage, weaponHit, weaponCrit, weaponWeight, weaponDurability;
        internal CheckBox checkBoxPromotions, checkBoxPrfLocks, checkBoxFireHealPreps, checkBoxAllTerrain, checkBoxGenericCharacterRando, checkBoxGenericFactionsPreserved, checkBoxGenericIncludeBallista, checkBoxEquipmentAllRando, checkBoxDifficultyGrowths, checkBoxDifficultyFixedGrowthBoost, checkBoxItemShops, checkBoxItemChests, checkBoxItemVillages, checkBoxItemGives;
        internal NumericUpDown numericDifficultyGrowthMod;
    }
}
