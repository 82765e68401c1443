/*
 * Takes a ROM file, removes a leading copier header when its first bytes match header.bin, and
 * edits the remaining byte array in place. The stages run in a fixed order: classes, terrain,
 * items, scrolls, characters, the enemy growth table, village, chest and event items, chapter army
 * inventories, shops and then fog. Each stage writes its results to spoilers.txt. Later stages
 * read ClassList, itemList and CharacterList, which earlier stages build and which are indexed by
 * enum value minus 1, so the stages cannot be reordered freely. A single seeded Random drives
 * every draw, so adding, removing or moving a draw changes the output for the same seed and
 * settings.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using fe5Randomiser.classes;
using fe5Randomiser.items;
using fe5Randomiser.characters;
using fe5Randomiser.skills;
using Helpers = fe5Randomiser.characters.Helpers;

namespace fe5Randomiser
{
	/// <summary>
	/// Randomisation logic.
	/// </summary>
	public static class CoreProcess
	{
		/// <summary>
		/// Value used to create visual separation in logs.
		/// </summary>
		public static readonly string logSpacer = "_____________________";

		/// <summary>
		/// Number of chapters in the game.
		/// </summary>
		public static readonly int ChaptersTotal = 35;

		/// <summary>
		/// Memory location of the location of chapter fog values.
		/// </summary>
		public static readonly int FogStart = 0x2006D;

		/// <summary>
		/// Size of each chapter's fog data in memory.
		/// </summary>
		public static readonly int FogOffset = 0x34;

		/// <summary>
		/// NextItem randomisation weighting (equipment rando).
		/// </summary>
		public static readonly float PrNextItem = 0.7f;

		/// <summary>
		/// Do the randomisation.
		/// </summary>
		public static byte[] RunProgram(RandomisationSettings settings, int seed, string inputFilePath)
		{
			// bytes ends up holding the ROM body without any header, so every fixed offset used
			// below refers to that body; header keeps the contents of header.bin for detection and
			// for re-attaching it at the end.
			byte[] bytes, header;
			// Set only when the header is stripped, so the return step knows whether to put it
			// back in front of the edited bytes.
			bool headered = false;

			// determine input ROM
			try
			{
				// Each failure of the read is caught below, shown to the user in a message box,
				// and turned into a null return before any log or ROM change is made.
				bytes = File.ReadAllBytes(inputFilePath);
			}
			catch (DirectoryNotFoundException)
			{
				MessageBox.Show("Directory not found!");
				return null;
			}
			catch (UnauthorizedAccessException)
			{
				MessageBox.Show("Unauthorised access attempted! (Secure directories such as Program Files require administrator access to alter, move your ROM into a less secure location, such as Documents)", "Unauthorised Access!");
				return null;
			}
			catch (FileNotFoundException)
			{
				MessageBox.Show("The file you selected doesn't appear to exist. (Did you move or delete it recently?)", "File not found!");
				return null;
			}
			catch (ArgumentNullException)
			{
				// File.ReadAllBytes throws ArgumentNullException when inputFilePath is null, which
				// happens when no ROM has been chosen.
				MessageBox.Show("You still need to select a clean ROM to randomise.", "No ROM selected!");
				return null;
			}
			catch
			{
				// Catches any other exception from the read, such as ArgumentException for an
				// empty or malformed path.
				MessageBox.Show("Something went horribly wrong while opening your ROM. (Are you sure that's even a filepath?)", "Unexpected Error!");
				return null;
			}

			// open file with header
			try
			{
				// header.bin is read from a path relative to the current working directory; any
				// failure returns null before spoilers.txt is created.
				header = File.ReadAllBytes("header.bin");
			}
			catch
			{
				MessageBox.Show("Could not find and open header.bin");
				return null;
			}

			// start log
			var log = File.CreateText("spoilers.txt");

			// ignore potential 512-byte rom header
			if(bytes.Take(header.Length).SequenceEqual(header))
            {
				// Drops the matched prefix from the working array. With a 512-byte header.bin and
				// a matching ROM, bytes shrinks by 512, and FogStart and the other offsets then
				// index the headerless image. If the ROM is shorter than header.bin, Take yields
				// fewer bytes, SequenceEqual is false, and nothing is stripped.
				bytes = bytes.Skip(header.Length).ToArray();
				headered = true;
			}

            // create seed
            Random random = new Random(seed);
            // Cleared before any item replacement is drawn, so unique items recorded during an
            // earlier run in the same process do not constrain this run.
            ItemValue.takenUniques.Clear();

            // adjust each class
            List <ClassData> ClassList= new List<ClassData>();
            // Class section of the spoiler log.
            log.WriteLine("\nCLASS");
	        log.WriteLine(logSpacer);
            // Every class except Nothing is added to ClassList, including Unused ones that are
            // left unchanged. This keeps the list dense for the value-minus-1 lookups in the
            // character and army stages.
            foreach (Class c in Enum.GetValues(typeof(Class)))
            {
                if (c == Class.Nothing) continue;
                // Reads this class's record out of the ROM bytes.
                ClassData classData = new ClassData(bytes, c);
                
                // Unused classes are still loaded and saved below, but they are never randomised
                // or logged.
                if(HelperFunctions.GetClassType(c) != ClassType.Unused)
                {
	                // The class name heading is printed only when at least one class option that
	                // logs something is on, so the log has no empty entries.
	                if (settings.ClassBases.Player || settings.ClassMove.Player || settings.Skills.SpecialModifier)
	                {
		                log.WriteLine($"{c}:");
	                }

	                // class bases
	                if (settings.ClassBases.Player)
	                {
		                // Only the Player flag of the class-bases row is checked here; its method
		                // and Min, Max and Var range drive the randomisation.
		                classData.BaseStats.Rando(settings.ClassBases.Method, random, settings.ClassBases.MinMax.Min, settings.ClassBases.MinMax.Max, settings.ClassBases.MinMax.Var, true);
		                // The focus correction for class bases depends on the character-bases
		                // row's special modifier, not on the class-bases row.
		                if (settings.CharBases.SpecialModifier)
		                {
			                classData.BaseStats.CorrectToFocus(c, true);
		                }
	                }

	                // class move
	                if (settings.ClassMove.Player)
	                {
		                // Movement is randomised on the same BaseStats object after the bases, so
		                // one UpdateBaseStats call below covers both edits.
		                classData.BaseStats.RandomiseMovement(settings.ClassMove.Method, random, settings.ClassMove.MinMax.Min, settings.ClassMove.MinMax.Max, settings.ClassMove.MinMax.Var, true);
	                }

	                // Runs for every used class, even when neither bases nor movement
	                // randomisation is on.
	                classData.UpdateBaseStats();
	                if (settings.ClassBases.Player || settings.ClassMove.Player)
	                {
		                log.WriteLine(classData.BaseStats.WriteLine(false, false, false));
	                }

	                // class skills
	                if (settings.Skills.SpecialModifier)
	                {
		                // Class skill swapping depends only on the Skills row's special modifier,
		                // not on its Player, Boss or Generic flags.
		                classData.ClassSkills.SwapSkills(random, false);
                        classData.UpdateSkills();
		                log.WriteLine(classData.ClassSkills.GetNames());
	                }

	                // Same condition as the heading above, so every printed heading gets a closing
	                // spacer.
	                if (settings.ClassBases.Player || settings.ClassMove.Player || settings.Skills.SpecialModifier)
	                {
		                log.WriteLine(logSpacer);
	                }
                }

				//Save
                ClassList.Add(classData);
            }

            // terrain rando
            if(settings.AllTerrain)
				Terrain.AllTerrainMod(bytes);
	        else
	        	Terrain.AntiCrashTerrainTweaks(bytes);

			// adjust each item
			var itemList = new List<ItemData>();
	        // Item section of the spoiler log.
	        log.WriteLine("\nITEM");
	        log.WriteLine(logSpacer);
	        // One ItemData is built for each Item except Nothing, in enum order. Later code
	        // reaches an item's data through itemList[(int)item - 1].
	        foreach (Item it in Enum.GetValues(typeof(Item)))
            {
                if (it == Item.Nothing) continue;
                ItemData itemData = new ItemData(it, bytes);

                // Items that Maps.DoNotTouchStats reports keep their stats and lock, but they are
                // still added to itemList so the indices stay aligned.
                if (!Maps.DoNotTouchStats(it))
                {
	                // weapon rando
	                if(settings.Weapons.Enabled || (settings.PrfLocks && Maps.IDToProf.ContainsKey(itemData.Lock)))
		                log.WriteLine($"{it}:");

	                if (settings.Weapons.Enabled)
	                {
		                // Uses every range in the weapon settings, and the new values are logged
		                // on the next line.
		                itemData.RandomiseWeaponData(settings.Weapons, random);
		                log.WriteLine("DMG {0,2}|HIT {1,3}|CRT {2,3}|WGT {3,2}|DUR {4,3}", itemData.Power, itemData.Accuracy, itemData.Critical, itemData.Weight, itemData.Uses);
	                }

	                // weapon prf lock removal
	                if (settings.PrfLocks && Maps.IDToProf.ContainsKey(itemData.Lock) && Maps.RemoveLocks.ContainsKey(Maps.IDToProf[itemData.Lock]))
	                {
	                	// The lock byte is mapped to a proficiency through IDToProf, then to its
	                	// replacement through RemoveLocks, then back to a byte through ProfToID.
	                	// The log line below prints the proficiency of the new lock.
	                	itemData.Lock = Maps.ProfToID[Maps.RemoveLocks[Maps.IDToProf[itemData.Lock]]];
	                    log.WriteLine("Prf {0}", Maps.IDToProf[itemData.Lock]);
	                }

	                // This is tested against the lock value after any rewrite above, so the
	                // closing spacer depends on the updated lock.
	                if(settings.Weapons.Enabled || (settings.PrfLocks && Maps.IDToProf.ContainsKey(itemData.Lock)))
		                log.WriteLine(logSpacer);
                }

				// save
                itemList.Add(itemData);
            }

            // scroll rando
	        if (settings.Scrolls.Player)
	        {
		        log.WriteLine("\nSCROLL");
		        log.WriteLine(logSpacer);
                // Scroll data is randomised directly inside the ROM bytes; the loop below then
                // reads each scroll back from the bytes to log it.
                Maps.RandoScrolls(settings.Scrolls.Method, random, bytes, settings.Scrolls.MinMax.Min, settings.Scrolls.MinMax.Max, settings.Scrolls.MinMax.Var);
		        foreach (Scroll s in Enum.GetValues(typeof(Scroll)))
		        {
			        log.WriteLine($"{s}:");
					log.WriteLine(Maps.PrintScroll(s, bytes));
					log.WriteLine(logSpacer);
		        }
	        }

            // adjust each character
            List<CharacterData> CharacterList = new List<CharacterData>();
            log.WriteLine("\nCHARACTER");
	        log.WriteLine(logSpacer);
	        foreach (Character c in Enum.GetValues(typeof(Character)))
            {
                // Stays 0 for every character except the three handled in the switch.
                int specialPromotionIndex = 0;

				// event promotion slots of characters created inefficiently in the hacking process
                switch (c)
                {
                    // These three characters also have an event promotion slot at this address.
                    // Any other character has none, so it uses 0.
                    case Character.Leaf: specialPromotionIndex = 0x338AE5; break;
                    case Character.Lara: specialPromotionIndex = 0x3E94F0; break;
                    case Character.Linonan: specialPromotionIndex = 0x3EE78A; break;
                    // continue inside this switch moves on to the next character, so Nothing never
                    // enters CharacterList. CharacterList.ElementAt((int)id - 1) below depends on
                    // this.
                    case Character.Nothing: continue;
                }

	            log.WriteLine($"{c}:");

                // load character and adjusted data
                CharacterData characterData = new CharacterData(bytes, c, specialPromotionIndex);
                // The group decides which Player, Boss or Generic flag of each settings row
                // applies to this character.
                RandoGroup cGroup = Helpers.CharacterGroup(c);
                // Read from the original class before any change, so a promoted character gets a
                // class from the promoted pool and an unpromoted one from the other pool.
                var classType = HelperFunctions.GetClassType(characterData.Class);

                // randomise character class, adjust proficiencies and class
                bool classApplied = false;
                if (RandomisationSettings.StandardRowEnabled(settings.CharClasses))
                {
	                if((settings.CharClasses.Player && cGroup == RandoGroup.Player) ||
	                   (settings.CharClasses.Boss && (cGroup == RandoGroup.Boss || cGroup == RandoGroup.BossGrowth)) ||
	                   (settings.CharClasses.Generic && (cGroup == RandoGroup.Generic || cGroup == RandoGroup.GenericFixed || cGroup == RandoGroup.BossGeneric)))
	                {
		                // Set even when the class type matches no case below. Such a character
		                // keeps its class but still goes through the dismount, proficiency and log
		                // handling that follows.
		                classApplied = true;
		                switch (classType)
		                {
			                case ClassType.Unpromoted:
			                case ClassType.Dancer:
			                case ClassType.Dismounted:
				                // Unpromoted, dancer and dismounted originals draw from the pool
				                // returned without the extra argument.
				                characterData.Class = HelperFunctions.GetRandomClass(random);
				                if (cGroup == RandoGroup.Player)
				                {
					                // Only player characters get their promotion data corrected to
					                // fit the new class.
					                characterData.CorrectPromotion();
				                }
				                break;
			                case ClassType.Promoted:
			                case ClassType.DismountedP:
				                // Promoted originals, mounted or dismounted, draw with the extra
				                // argument set to true.
				                characterData.Class = HelperFunctions.GetRandomClass(random, true);
				                break;
		                }

		                // Holds the paired mounted or dismounted class, or Nothing when the class
		                // has no pair.
		                Class dismount = HelperFunctions.GetMountDismountClass(characterData.Class);

		                // keep dismounted characters on foot
		                if (Helpers.EnsureDismounted(c) && dismount != Class.Nothing)
		                {
			                // Characters that must stay on foot take the paired class instead.
			                // dismount is then recomputed from the new class, so it names that
			                // class's counterpart for the proficiency merge below.
			                characterData.Class = dismount;
			                dismount = HelperFunctions.GetMountDismountClass(characterData.Class);
		                }
		                // Refreshed after the final class is set, so the map sprite matches the
		                // dismounted form when one was chosen.
		                characterData.UpdateMapSprite();

		                // Both levels are read before the rank loop below overwrites every entry.
		                byte primaryLvl = characterData.ProficiencyBoosts.GetPrimaryWeaponExp();
		                byte secondaryLvl = characterData.ProficiencyBoosts.GetSecondaryWeaponExp();

		                // Class enum values start at 1 and ClassList skips Class.Nothing, so the
		                // list index is the value minus 1. This only holds if Nothing is the first
		                // value.
		                List<Group> profs = ClassList[(int)characterData.Class - 1].WeaponRanks.GetUsableWeapons();
		                
		                // same abilities on horse
		                if (dismount != Class.Nothing && cGroup == RandoGroup.Player)
		                {
			                // For players with a paired class, the paired class's usable groups
			                // are added without duplicates, so the chosen primary group can be
			                // used in both forms.
			                var dismountList = ClassList[(int)dismount - 1].WeaponRanks.GetUsableWeapons();
			                foreach (Group g in dismountList)
			                {
				                if (!profs.Contains(g))
				                {
					                profs.Add(g);
				                }
			                }
		                }

		                // Every rank first gets the secondary level.
		                for (int i = 0; i < characterData.ProficiencyBoosts.Ranks.Length; i++)
		                {
			                characterData.ProficiencyBoosts.Ranks[i] = secondaryLvl;
		                }

		                // One usable group drawn uniformly then gets the primary level. For
		                // example, with profs of Sword and Axe, random.Next(2) chooses which of
		                // the two is raised. profs must not be empty: with zero entries
		                // ElementAt(0) throws.
		                characterData.ProficiencyBoosts.Ranks[(int)profs.ElementAt(random.Next(profs.Count))] = primaryLvl;
		                // Writes the rebuilt ranks back so they reach the ROM bytes.
		                characterData.UpdateWeaponRanks();
	                }
                }

                // character promotions
                if (settings.Promotions && cGroup == RandoGroup.Player)
                {
                    // Only player characters are offered random promotions.
                    characterData.RandomisePromotion(random);
                }

				// format promotion text
                if (classApplied || (settings.Promotions && cGroup == RandoGroup.Player))
                {
                    // An empty string means there is nothing to show after the arrow, so only the
                    // class is printed.
                    string promoString = characterData.GetPromoString();
                    if (promoString != "")
                    {
	                    promoString = " ->" + promoString;
                    }
                    log.WriteLine($"Class {characterData.Class}{promoString}");

	                // write character proficiencies
	                if (classApplied)
	                {
		                // The ten ranks are printed by index 0 to 9, in the order given in the
		                // labels.
		                log.WriteLine("Swd {0,3}|Lnc {1,3}|Axe {2,3}|Bow {3,3}|Stf {4,3}|Fir {5,3}|Thn {6,3}|Wnd {7,3}|Lit {8,3}|Drk {9,3}",
			                characterData.ProficiencyBoosts.Ranks[0],
			                characterData.ProficiencyBoosts.Ranks[1],
			                characterData.ProficiencyBoosts.Ranks[2],
			                characterData.ProficiencyBoosts.Ranks[3],
			                characterData.ProficiencyBoosts.Ranks[4],
			                characterData.ProficiencyBoosts.Ranks[5],
			                characterData.ProficiencyBoosts.Ranks[6],
			                characterData.ProficiencyBoosts.Ranks[7],
			                characterData.ProficiencyBoosts.Ranks[8],
			                characterData.ProficiencyBoosts.Ranks[9]);
	                }
                }

                // character bases
                if (RandomisationSettings.StandardRowEnabled(settings.CharBases))
                {
					// Base stats use narrower groups than the other rows: Boss only, without
					// BossGrowth, and for generics only GenericFixed.
					if((settings.CharBases.Player && cGroup == RandoGroup.Player)
						|| (settings.CharBases.Boss && cGroup == RandoGroup.Boss)
						|| (settings.CharBases.Generic && cGroup == RandoGroup.GenericFixed))
					{
						characterData.Bases.Rando(settings.CharBases.Method, random, settings.CharBases.MinMax.Min, settings.CharBases.MinMax.Max, settings.CharBases.MinMax.Var, false, false, settings.CharBases.SpecialModifier);
						// Whether bases are bent toward the new class's focus depends on the class
						// row's special modifier, not the bases row's.
						if (settings.CharClasses.SpecialModifier)
						{
							characterData.Bases.CorrectToFocus(characterData.Class);
						}
						characterData.UpdateBaseStats();
						log.WriteLine(characterData.Bases.WriteLine(true));
					}
                }

                // character growths
	            if (RandomisationSettings.StandardRowEnabled(settings.CharGrowths))
	            {
                    // Only players get individual growths here; generic growths are handled later
                    // through the shared enemy growth table.
                    if (settings.CharGrowths.Player && cGroup == RandoGroup.Player)
                    {
	                    characterData.Growths.Rando(settings.CharGrowths.Method, random, settings.CharGrowths.MinMax.Min, settings.CharGrowths.MinMax.Max, settings.CharGrowths.MinMax.Var, false, true, settings.CharGrowths.SpecialModifier);
	                    if (settings.CharClasses.SpecialModifier)
	                    {
		                    characterData.Growths.CorrectToFocus(characterData.Class);
	                    }
                        characterData.UpdateGrowths();
                        log.WriteLine(characterData.Growths.WriteLine(true, true));
                    }
	            }

                // character stars
	            // leadership
				if (RandomisationSettings.StandardRowEnabled(settings.LeadStars))
				{
					if ((settings.LeadStars.Player && cGroup == RandoGroup.Player) ||
					    (settings.LeadStars.Boss && (cGroup == RandoGroup.Boss || cGroup == RandoGroup.BossGrowth)) ||
                        (settings.LeadStars.Generic && (cGroup == RandoGroup.Generic || cGroup == RandoGroup.GenericFixed || cGroup == RandoGroup.BossGeneric)))
					{
						// With the special modifier on, a character whose value is 0 keeps 0, and
						// only non-zero values are rerolled. For example, 0 leadership stars stays
						// 0 while 2 may change.
						if (!settings.LeadStars.SpecialModifier || characterData.LeadershipStars > 0)
						{
							// Rerolled by SingleByteFieldRando, so any method other than
							// AdjustedSingle or Chaotic leaves the value unchanged.
							characterData.LeadershipStars = CoreProcess.SingleByteFieldRando(settings.LeadStars.Method, random, settings.LeadStars.MinMax.Min, settings.LeadStars.MinMax.Max, settings.LeadStars.MinMax.Var, characterData.LeadershipStars);
							log.WriteLine($"Leadership* {characterData.LeadershipStars}");
						}
					}
				}

				// movement
				if (RandomisationSettings.StandardRowEnabled(settings.MoveStars))
				{
					if ((settings.MoveStars.Player && cGroup == RandoGroup.Player) ||
					    (settings.MoveStars.Boss && (cGroup == RandoGroup.Boss || cGroup == RandoGroup.BossGrowth)) ||
                        (settings.MoveStars.Generic && (cGroup == RandoGroup.Generic || cGroup == RandoGroup.GenericFixed || cGroup == RandoGroup.BossGeneric)))
					{
						// Same zero-preserving rule as leadership, applied to movement stars.
						if (!settings.MoveStars.SpecialModifier || characterData.MovementStars > 0)
						{
							characterData.MovementStars = CoreProcess.SingleByteFieldRando(settings.MoveStars.Method, random, settings.MoveStars.MinMax.Min, settings.MoveStars.MinMax.Max, settings.MoveStars.MinMax.Var, characterData.MovementStars);
							log.WriteLine($"Movement* {characterData.MovementStars}");
						}
					}
				}

				// pursuit
				if (RandomisationSettings.StandardRowEnabled(settings.PursuitCrit))
				{
					if ((settings.PursuitCrit.Player && cGroup == RandoGroup.Player) ||
					    (settings.PursuitCrit.Boss && (cGroup == RandoGroup.Boss || cGroup == RandoGroup.BossGrowth)) ||
                        (settings.PursuitCrit.Generic && (cGroup == RandoGroup.Generic || cGroup == RandoGroup.GenericFixed || cGroup == RandoGroup.BossGeneric)))
					{
						// Same zero-preserving rule, applied to pursuit critical.
						if (!settings.PursuitCrit.SpecialModifier || characterData.PursuitCritical > 0)
						{
							characterData.PursuitCritical = CoreProcess.SingleByteFieldRando(settings.PursuitCrit.Method, random, settings.PursuitCrit.MinMax.Min, settings.PursuitCrit.MinMax.Max, settings.PursuitCrit.MinMax.Var, characterData.PursuitCritical);
							log.WriteLine($"PursuitCritical {characterData.PursuitCritical}");
						}
					}
				}

				// character skills
				if (RandomisationSettings.StandardRowEnabled(settings.Skills))
	            {
					if ((settings.Skills.Player && cGroup == RandoGroup.Player) ||
					    (settings.Skills.Boss && (cGroup == RandoGroup.Boss || cGroup == RandoGroup.BossGrowth)) ||
                        (settings.Skills.Generic && (cGroup == RandoGroup.Generic || cGroup == RandoGroup.GenericFixed || cGroup == RandoGroup.BossGeneric)))
					{
						// The skill randomiser is told whether this character is Lara and is given
						// Skill.Steal as an extra argument.
						characterData.Skills.SkillRando(settings.Skills.Method, random, false, settings.Skills.MinMax.Min, settings.Skills.MinMax.Max, settings.Skills.MinMax.Var, c == Character.Lara, Skill.Steal);
						// Writes the new skills back so they reach the ROM bytes.
						characterData.UpdateSkills();
						log.WriteLine(characterData.Skills.GetNames());
					}
	            }

				// difficulty stat boost applied to fixed enemies
				if (settings.DifficultyFixedGrowthBoost && settings.DifficultyGrowths)
				{
					// The fixed base boost applies only to Boss and GenericFixed units. Their
					// fixed level and the growth modifier are passed to DifficultyBoost.
					if (cGroup == RandoGroup.Boss || cGroup == RandoGroup.GenericFixed)
					{
						characterData.Bases.DifficultyBoost(Helpers.GetFixedUnitLevel(c), settings.DifficultyGrowthMod);
						characterData.UpdateBaseStats();
					}
				}

				// save character
				CharacterList.Add(characterData);
	            // Closes every character's log entry, whether or not anything about that character
	            // was changed.
	            log.WriteLine(logSpacer);
			}

            // enemy growth table
            log.WriteLine("\nENEMY GROWTH");
			log.WriteLine(logSpacer);
			// The table is read, edited and written back only when generic growths or difficulty
			// growths are on; otherwise it is left as it is.
			if (settings.DifficultyGrowths || settings.CharGrowths.Generic)
			{
				for (int i = 0; i < Helpers.EnemyGrowthsEntries; i++)
				{
					// Entry i starts StatLine.Length bytes after entry i-1, and the same offset is
					// used for the write below.
					var sl = new StatLine(bytes, Helpers.EnemyGrowthsTableStart + (i * StatLine.Length), true);
					if (settings.CharGrowths.Generic)
					{
						// Generic growths always use the pooled method with the row's range here,
						// whatever Method the row selects.
						sl.AdjustedPool(random, settings.CharGrowths.MinMax.Min, settings.CharGrowths.MinMax.Max, settings.CharGrowths.MinMax.Var, false, true, false);
					}

					if (settings.DifficultyGrowths)
					{
						// Adds the modifier to every stat except the last byte of the line. Byte
						// addition wraps modulo 256, so a negative modifier subtracts: with a
						// modifier of -5, the cast gives 251, and a stat of 40 becomes 291 mod 256
						// = 35.
						for (int x = 0; x < StatLine.Length - 1; x++)
						{
							sl.Stats[x] += (byte)settings.DifficultyGrowthMod;
						}
					}
					// Written back to the same offset it was read from.
					sl.WriteStats(bytes, Helpers.EnemyGrowthsTableStart + (i * StatLine.Length), true);
					log.WriteLine(sl.WriteLine(true, true));
					log.WriteLine(logSpacer);
				}
			}

			// item rando weapon ranks for enemies and placement
			var ranks = new WeaponRanks();
	        // Every rank is set to 250. This profile is passed for villages, chests, event items
	        // and shops, where no unit's proficiencies apply.
	        for (int i = 0; i < ranks.Ranks.Length; i++)
	        {
		        ranks.Ranks[i] = 250;
	        }

            // item rando villages
            if (settings.ItemVillages)
            {
	            log.WriteLine("\nVILLAGE");
	            log.WriteLine(logSpacer);
                foreach (Village v in Enum.GetValues(typeof(Village)))
                {
	                // Each Village value is a byte offset in the ROM, and the byte there is an
	                // Item ID. That byte is replaced in place and then read back for the log.
	                bytes[(int)v] = (byte)ItemValue.GetReplacement(random, (Item)bytes[(int)v], itemList.ToArray(), ranks, false, false, false, true);
		            log.WriteLine($"{v}: {(Item)bytes[(int)v]}");
                }
	            log.WriteLine(logSpacer);
            }

            // item rando chests
            if (settings.ItemChests)
            {
	            log.WriteLine("\nCHEST");
	            log.WriteLine(logSpacer);
	            foreach (Chest c in Enum.GetValues(typeof(Chest)))
                {
	                // Chest values are also offsets to Item ID bytes, replaced the same way as
	                // villages.
	                bytes[(int)c] = (byte)ItemValue.GetReplacement(random, (Item)bytes[(int)c], itemList.ToArray(), ranks, false, false, false, true);
	                log.WriteLine($"{c}: {(Item)bytes[(int)c]}");
                }
	            log.WriteLine(logSpacer);
            }

	        // item rando other gives
	        if (settings.ItemGives)
	        {
		        log.WriteLine("\nEVENT ITEM");
		        log.WriteLine(logSpacer);
		        foreach (EventItem ei in Enum.GetValues(typeof(EventItem)))
		        {
			        // Event item values are also offsets to Item ID bytes, replaced the same way
			        // as villages.
			        bytes[(int)ei] = (byte)ItemValue.GetReplacement(random, (Item)bytes[(int)ei], itemList.ToArray(), ranks, false, false, false, true);
			        log.WriteLine($"{ei}: {(Item)bytes[(int)ei]}");
		        }
		        log.WriteLine(logSpacer);
            }

            // make generic factions
            List<List<Character>> factions = Helpers.GetFactions();

            // randomise generics
            ChapterNames activeChapter = ChapterNames.Final;
	        // Starting from Final means a heading is printed whenever a block's chapter differs
	        // from the previous block's. A first block that is itself Final gets no heading.
	        log.WriteLine("\nCHAPTER DATA");
            foreach (ArmyDataBlock ad in Helpers.ArmyTable)
            {
	            if (activeChapter != ad.Chapter)
	            {
		            activeChapter = ad.Chapter;
		            log.WriteLine(logSpacer);
		            log.WriteLine($"\n{activeChapter}:");
	            }

	            // Each ArmyData is decoded from the ROM using its block's start index, count and
	            // format, and is written back through WriteInventory at the end of the loop.
	            foreach (ArmyData data in ArmyData.GenerateArmyDataList(ad.StartIndex, ad.NumberOfEntries, ad.Format, bytes))
                {
                    // skip enemies
                    if (Helpers.CharacterGroup(data.CharacterID) == RandoGroup.DontTouch)
                        continue;

                    // Logs the unit before any replacement. The arrow and new ID are added below
                    // only when the unit is replaced.
                    log.Write($"\n{data.CharacterID}");
                    // get random replacement list and randomise generic
                    // avoid putting ballistas in generic slots that yoke into the next unit for inventory data
                    if (settings.GenericCharacterRando && !(!settings.GenericIncludeBallista && HelperFunctions.GetClassType(CharacterList.ElementAt((int)data.CharacterID - 1).Class) == ClassType.LongArch))
                    {
                        // non-story-generics want faction preservation condition and non-faction condition
                        if (Helpers.CharacterGroup(data.CharacterID) == RandoGroup.Generic)
                        {
	                        // Generics whose allegiance is Invalid keep their identity, and their
	                        // log line ends with a plain colon.
	                        Allegiance allegiance = Helpers.GetGenericAllegiance(data.CharacterID);
                            if (allegiance != Allegiance.Invalid)
                            {
                                // epilogues
                                if ((ad.StartIndex == 0x18F0D7 || ad.StartIndex == 0x18F153))
                                {
                                    // For the two blocks at these start indices, both AI bytes of
                                    // each replaced generic are set to 0.
                                    data.AI1 = 0;
                                    data.AI2 = 0;
                                }

                                // With factions preserved, the replacement comes from the faction
                                // list at the allegiance's index.
                                if (settings.GenericFactionsPreserved)
                                {
                                    if (settings.GenericIncludeBallista)
                                    {
                                        data.CharacterID = factions.ElementAt((int)allegiance).ElementAt(random.Next(factions.ElementAt((int)allegiance).Count()));
                                    }
                                    else
                                    {
                                        // The copy drops characters whose class, after class
                                        // randomisation, is a long arch type. The lookup uses
                                        // CharacterList, so it sees the randomised classes.
                                        List<Character> subList = new List<Character>(factions.ElementAt((int)allegiance));

                                        foreach(Character c in factions.ElementAt((int)allegiance))
                                        {
		                                    if (HelperFunctions.GetClassType(CharacterList.ElementAt((int)c - 1).Class) == ClassType.LongArch)
		                                    {
                                                subList.Remove(c);
                                            }
                                        }

                                        data.CharacterID = subList.ElementAt(random.Next(subList.Count));
                                    }
                                }
                                else
                                {
	                                // Without faction preservation, promoted allegiances draw from
	                                // faction list 1 and all others draw from the first list.
	                                if (Helpers.IsPromoted(allegiance))
	                                {
		                                // promoted generics
                                        data.CharacterID = factions.ElementAt(1).ElementAt(random.Next(factions.ElementAt(1).Count()));
                                    }
	                                else
	                                {
		                                if (settings.GenericIncludeBallista)
		                                {
			                                // unpromoted generics
			                                data.CharacterID = factions.First().ElementAt(random.Next(factions.First().Count()));
		                                }
		                                else
		                                {
			                                // Same long arch filtering as above, applied to the
			                                // first faction list.
			                                List<Character> subList = new List<Character>(factions.First());

			                                foreach (Character c in factions.First())
			                                {
				                                if (HelperFunctions.GetClassType(CharacterList.ElementAt((int) c - 1).Class) == ClassType.LongArch)
				                                {
					                                subList.Remove(c);
				                                }
			                                }

			                                data.CharacterID = subList.ElementAt(random.Next(subList.Count));
		                                }
	                                }
                                }

                                // Logs the replacement ID, which is then used to look up class and
                                // proficiency data below.
                                log.WriteLine($" -> {data.CharacterID}:");
                            }
                            else
                            {
	                            log.WriteLine(":");
                            }
                        }
                        else
	                        log.WriteLine(":");
                    }
                    else
	                    log.WriteLine(":");

                    // get proficiencies
                    CharacterData characterData = CharacterList.ElementAt((int)data.CharacterID - 1);
                    // Uses the character's randomised class, and the character is the replacement
                    // ID when a swap happened.
                    ClassData classData = ClassList.ElementAt((int)characterData.Class - 1);

                    // long arches use an additional class and are foot
                    if (HelperFunctions.GetClassType(characterData.Class) == ClassType.LongArch)
                    {
                        // Long arch classes get AI bytes 1 and 3 set, whatever AI values the unit
                        // had before.
                        data.AI1 = 1;
                        data.AI2 = 3;
                    }

                    // use dismounted character proficiencies
                    WeaponRanks cRanks = Helpers.Proficiencies(classData, characterData, null);

                    // player units also keep the proficiencies of their mounted or dismounted class
                    WeaponRanks combinedRanks = cRanks;
                    // combinedRanks stays the same object as cRanks unless a player character has
                    // a paired class, and only then is the paired class's data passed to
                    // Proficiencies.
                    if (Helpers.CharacterGroup(characterData.Identity) == RandoGroup.Player && HelperFunctions.GetMountDismountClass(characterData.Class) != Class.Nothing)
                    {
	                    combinedRanks = Helpers.Proficiencies(classData, characterData, ClassList[(int)(HelperFunctions.GetMountDismountClass(characterData.Class)) - 1]);
                    }

                    // fort armour allowed
                    bool fortAllowed = true;
                    // A unit whose EventX is inside the map width cannot receive fort-only items;
                    // only units positioned at or beyond the width can.
                    if (data.EventX < ArmyData.MapWidth)
	                    fortAllowed = false;

                    // bishop healing staves
                    bool healStaffAllowed = false;
                    // The five priest-type classes may receive healing staves, except the SetyCh23
                    // identity.
                    if (classData.ID == Class.Priest || classData.ID == Class.PriestF || classData.ID == Class.HighPriest || classData.ID == Class.HighPriestF || classData.ID == Class.Bishop)
                    {
	                    if (characterData.Identity == Character.SetyCh23)
	                    {
		                    healStaffAllowed = false;
	                    }
	                    else
	                    {
		                    healStaffAllowed = true;
	                    }
                    }

                    // Nothing slots are skipped. Each other slot gets at most one replacement,
                    // because the continue below stops the equipment step from running on a weapon
                    // that was already replaced.
                    for (int i = 0; i < data.Inventory.Length; i++)
                    {
	                    Item originalItem = data.Inventory[i];
	                    if (originalItem != Item.Nothing)
	                    {
		                    // first slot weapon of a unit kept on foot that it cannot use
		                    if(i == 0 && Maps.GetGroup(originalItem) != Group.Item && !cRanks.CanUseWeapon(itemList[(int)originalItem - 1]) && Helpers.EnsureDismounted(characterData.Identity))
		                    {
							    // A first-slot weapon that the unit's own on-foot ranks cannot use
							    // is replaced even when EquipmentAllRando is off, using cRanks so
							    // the on-foot form can use the result.
							    data.Inventory[i] = ItemValue.GetReplacement(random, originalItem, itemList.ToArray(), cRanks, true, false, fortAllowed, healStaffAllowed);
						    }
		                    else
		                    {
			                    // weapons
			                    if (Maps.GetGroup(originalItem) != Group.Item)
			                    {
									// Other weapons are replaced only when all-equipment
									// randomisation is on or when neither form of the unit can use
									// them.
									if(settings.EquipmentAllRando || !combinedRanks.CanUseWeapon(itemList[(int)originalItem - 1]))
									{
										// Slot 0 of an on-foot unit uses its own ranks, slot 0 of
										// other units uses the combined ranks, and later slots use
										// the combined ranks with healing staves always allowed.
										if (i == 0 && Helpers.EnsureDismounted(characterData.Identity))
										{
											data.Inventory[i] = ItemValue.GetReplacement(random, originalItem, itemList.ToArray(), cRanks, true, false, fortAllowed, healStaffAllowed);
										}
										else if (i == 0)
										{
											data.Inventory[i] = ItemValue.GetReplacement(random, originalItem, itemList.ToArray(), combinedRanks, true, false, fortAllowed, healStaffAllowed);
										}
										else
										{
											data.Inventory[i] = ItemValue.GetReplacement(random, originalItem, itemList.ToArray(), combinedRanks, true, false, fortAllowed, true);
										}
										// Skips the equipment step so the new weapon is not
										// replaced a second time.
										continue;
									}
			                    }

			                    // equipment
			                    if(settings.EquipmentAllRando)
				                    data.Inventory[i] = ItemValue.GetReplacement(random, originalItem, itemList.ToArray(), combinedRanks, false, false, fortAllowed, true);
		                    }
	                    }
                    }

					// long arch classes carry their matching arch in the first slot
                    switch (characterData.Class)
                    {
                        // Applied after the inventory loop, so a long arch class always ends with
                        // its own arch in slot 0, replacing whatever was chosen there.
                        case Class.LongArch: data.Inventory[0] = Item.LongArch; break;
                        case Class.IronArch: data.Inventory[0] = Item.IronArch; break;
                        case Class.PoisonArch: data.Inventory[0] = Item.PoisonArch; break;
                        case Class.KillerArch: data.Inventory[0] = Item.KillerArch; break;
                    }

                    // Switches on the possibly replaced ID, so the fixed items below follow
                    // whichever unit now fills the slot.
                    switch (data.CharacterID)
                    {
                        case Character.Lara:
	                        // thin sword
	                        if (settings.EquipmentAllRando || !cRanks.CanUseWeapon(itemList[(int)Item.ThinSword - 1]))
	                        {
		                        data.Inventory[0] = ItemValue.GetReplacement(random, data.Inventory[0], itemList.ToArray(), cRanks, true, false, fortAllowed, healStaffAllowed);
	                        }
	                        else
	                        {
		                        data.Inventory[0] = Item.ThinSword;
	                        }
	                        // Slot 1 is always set to a lockpick, whatever item was there.
	                        data.Inventory[1] = Item.Lockpick;
	                        break;
                        // tanya
                        case Character.Tanya: data.Inventory[1] = Item.DoorKey; break;
                        // eyvel
                        case Character.Eyvel: data.Inventory[2] = Item.DoorKey;
                            // For Eyvel, cRanks is switched to her paired class's ranks before the
                            // check below.
                            if (HelperFunctions.GetMountDismountClass(characterData.Class) != Class.Nothing)
	                        {
		                        cRanks = Helpers.Proficiencies(ClassList[(int) HelperFunctions.GetMountDismountClass(characterData.Class) - 1], characterData, null);
	                        }

	                        if (settings.EquipmentAllRando || !cRanks.CanUseWeapon(itemList[(int)Item.IronBlade - 1]))
	                        {
		                        // The byte at this fixed offset is replaced with an IronBlade
		                        // substitute when all-equipment randomisation is on or when the
		                        // ranks just computed cannot use IronBlade.
		                        bytes[827908] = (byte) ItemValue.GetReplacement(random, Item.IronBlade, itemList.ToArray(), cRanks, true, false, false, false);
	                        }

	                        break;
                        // fred
                        case Character.Fred:
	                        if (!fortAllowed)
	                        {
		                        // Uses Oruen's proficiencies to pick the second item. Inventory
		                        // slots 1 to 3 are only rewritten when the unit stands inside the
		                        // map.
		                        CharacterData oruen = CharacterList.ElementAt((int)Character.Oruen - 1);
		                        // cRanks is replaced here by Oruen's ranks, taken from his
		                        // randomised class in CharacterList.
		                        cRanks = Helpers.Proficiencies(ClassList.ElementAt((int) oruen.Class - 1), oruen, null);

		                        // thunder
		                        if (settings.EquipmentAllRando || !cRanks.CanUseWeapon(itemList[(int)Item.DaimThunder - 1]))
		                        {
			                        data.Inventory[1] = ItemValue.GetReplacement(random, Item.DaimThunder, itemList.ToArray(), cRanks, true, false, false, false);
		                        }
		                        else
		                        {
			                        data.Inventory[1] = Item.DaimThunder;
		                        }

		                        // door key
		                        data.Inventory[2] = Item.DoorKey;

		                        // vulnerary if mounted and neither weapon is usable
		                        if (HelperFunctions.GetMountDismountClass(characterData.Class) != Class.Nothing)
		                        {
			                        cRanks = Helpers.Proficiencies(ClassList[(int)HelperFunctions.GetMountDismountClass(characterData.Class) - 1], characterData, null);

			                        // Both slot 0 and slot 1 are checked against the paired
			                        // class's ranks; only when neither can be used does slot 3 get
			                        // a Vulnerary-based replacement.
			                        if (!cRanks.CanUseWeapon(itemList[(int)data.Inventory[0] - 1]) && !cRanks.CanUseWeapon(itemList[(int)data.Inventory[1] - 1]))
			                        {
				                        data.Inventory[3] = ItemValue.GetReplacement(random, Item.Vulnerary, itemList.ToArray(), cRanks, true, false, false, false);
			                        }
		                        }
	                        }
	                        break;
                    }
                    
                    // Writes the final inventory back to the ROM bytes before the entry is logged.
                    data.WriteInventory();
                    log.WriteLine(data.PrintInventory());
                    log.WriteLine();
                }
            }
            log.WriteLine($"\n{logSpacer}");

            // vendor rando
	        if (settings.FireHealPreps || settings.ItemShops)
	        {
		        log.WriteLine("\nVENDOR");
		        log.WriteLine(logSpacer);
		        if (settings.FireHealPreps)
		        {
			        // Slots 4 to 7 of the preparations shop are overwritten with fixed items, and
			        // the other slots keep what the ROM had.
			        ShopData battlePreps = new ShopData(Maps.ShopMemoryLocation[Shop.BattlePreps], bytes);
			        battlePreps.inventory[4] = Item.Fire;
			        battlePreps.inventory[5] = Item.HealStaff;
			        battlePreps.inventory[6] = Item.KnightProof;
			        battlePreps.inventory[7] = Item.DoorKey;
			        battlePreps.WriteInventory();
			        log.WriteLine($"{Shop.BattlePreps}:");
			        log.Write(battlePreps.PrintInventory());
			        log.WriteLine();
			        log.WriteLine(logSpacer);
		        }

		        if (settings.ItemShops)
		        {
			        // The preparations shop is skipped here, so its fixed items are never
			        // randomised.
			        foreach (Shop s in Enum.GetValues(typeof(Shop)))
			        {
				        if (s == Shop.BattlePreps)
					        continue;
						
				        ShopData shopData = new ShopData(Maps.ShopMemoryLocation[s], bytes);
				        // Slots are filled in order while addMode stays true; once it turns false,
				        // every later slot is cleared. Slot 0 is filled unless its draw is a
				        // duplicate, slot 1 is reached with chance 0.7, and slot 2 with chance
				        // 0.49.
				        bool addMode = true;
				        for (int i = 0; i < shopData.inventory.Length; i++)
				        {
					        if (addMode)
					        {
						        Item newItem = ItemValue.GetReplacement(random, shopData.inventory[i], itemList.ToArray(), ranks, false, false, false, true);

						        // all duplicate entries disappear when nothing is present
						        if (shopData.inventory.Contains(newItem))
						        {
							        addMode = false;
							        shopData.inventory[i] = Item.Nothing;
						        }
						        else
						        {
							        shopData.inventory[i] = newItem;
							        // Stops adding with chance 1 - PrNextItem, which is 0.3 for
							        // 0.7.
							        if (!(random.NextDouble() < PrNextItem))
							        {
								        addMode = false;
							        }
						        }
					        }
					        else
					        {
						        shopData.inventory[i] = Item.Nothing;
					        }
				        }

				        // Writes the rebuilt shop list back to the ROM bytes before it is logged.
				        shopData.WriteInventory();
				        log.WriteLine($"{s}:"); 
				        log.Write(shopData.PrintInventory());
				        log.WriteLine();
				        log.WriteLine(logSpacer);
			        }
		        }
	        }

            // fog rando
	        if (settings.Fog.Player)
	        {
		        log.WriteLine("\nFOG");
		        log.WriteLine(logSpacer);
		        // For example, a Var of 50 gives a toggle chance of 0.25, and a Var of 100 gives
		        // 0.5.
		        double prFog = settings.Fog.MinMax.Var / 200.0; // line up to percentage
										
		        for (int i = 0; i < ChaptersTotal; i++)
		        {
			        if (random.NextDouble() < prFog)
			        {
				        // Chapter i's fog byte is at FogStart + i * FogOffset. When the toggle
				        // fires, a fogged chapter is cleared, while a clear chapter becomes fogged
				        // only if the special modifier is on.
				        if (bytes[FogStart + (i) * FogOffset] > 0)
				        {
					        bytes[FogStart + (i) * FogOffset] = 0;
				        }
				        else if (settings.Fog.SpecialModifier)
				        {
					        bytes[FogStart + (i) * FogOffset] = (byte)random.Next(settings.Fog.MinMax.Min, settings.Fog.MinMax.Max);
				        }
			        }
			        else
			        {
				        if (bytes[FogStart + (i) * FogOffset] > 0)
				        {
					        // When the toggle does not fire, fogged chapters get a new level and
					        // clear chapters stay clear. Random.Next excludes Max, so the level is
					        // in Min to Max - 1, and Min greater than Max throws.
					        bytes[FogStart + (i) * FogOffset] = (byte)random.Next(settings.Fog.MinMax.Min, settings.Fog.MinMax.Max);
				        }
			        }

			        // The loop index is cast to ChapterNames to label each chapter's fog value.
			        log.WriteLine($"{(ChapterNames)i}: {bytes[FogStart + (i) * FogOffset]}");
		        }

		        log.WriteLine(logSpacer);
	        }

            // finish log
			log.Close();

			// prepare return
			byte[] returnBytes;
			// The stripped header is put back in front of the edited body, so the output keeps the
			// input's layout.
			if (headered)
			{
				returnBytes = new byte[header.Length + bytes.Length];
				header.CopyTo(returnBytes, 0);
				bytes.CopyTo(returnBytes, header.Length);
			}
			else
			{
				// Without a header, the edited array itself is returned.
				returnBytes = bytes;
			}

			return returnBytes;
        }

		/// <summary>
		/// Given a mathematical method, a range of numbers, and an input number, returns a randomised or unchanged version of the input.
		/// </summary>
		public static byte SingleByteFieldRando(RandoMethod randoMethod, Random r, int min, int max, int vari, byte input)
		{
			// single entry randomisation using adjusted random number method
			switch (randoMethod)
			{
				// AdjustedSingle varies the input around its own value, Chaotic ignores the input,
				// and every other method, including AdjustedPool and GroupRedistribution, returns
				// the input unchanged.
				case RandoMethod.AdjustedSingle:
					return StandardByteRando(r, min, max, vari, input);
				case RandoMethod.Chaotic:
					// Random.Next excludes max, so the result is from min to max - 1, and the cast
					// to byte wraps any value above 255.
					return (byte)r.Next(min, max);
				default:
					return input;
			}
		}

		/// <summary>
		/// Method for generating a value that is a certain potential difference from the original value.
		/// </summary>
		public static byte StandardByteRando(Random r, int min, int max, int vari, byte input)
		{
			// The int result is cast to byte, which wraps values outside 0 to 255.
			return (byte)StandardIntRando(r, min, max, vari, input);
		}

		/// <summary>
		/// Method for generating a value that is a certain potential difference from the original value.
		/// </summary>
		public static int StandardIntRando(Random r, int min, int max, int vari, int input)
		{
			// A coin flip chooses between moving down to at most input and moving up to above
			// input, each bounded by vari percent of input and clamped to min and max. For
			// example, with input 10, vari 50, min 1 and max 20, the down branch gives 5 to 10,
			// the up branch gives 11 to 15, and the result lies in 5 to 15.
			if (r.Next(2) == 0)
			{
				// The lower bound is input minus vari percent, truncated to int and at least min,
				// and the exclusive upper bound is one above input, so input itself can be
				// returned. An input of 0 with min 1 always returns 1.
				return Math.Min(r.Next((int)Math.Max(input - (input * (vari / 100.0)), min), Math.Max(input, min) + 1), max);
			}
			else
			{
				// Draws from input up to the truncated upper bound, then adds 1, so the result is
				// at least input + 1 when the range allows it. With input 0, r.Next(0, 0) returns
				// 0, and the result is 1 before clamping.
				return Math.Max(Math.Min(1 + r.Next(Math.Min(input, max - 1), (int)Math.Min(input + (input * (vari / 100.0)), max)), max), min);
			}
		}

		/// <summary>
		/// Randomisation settings passed from the GUI.
		/// </summary>
		[Serializable()]
		public class RandomisationSettings
        {
			/// <summary>
			/// User-grouping randomisation.
			/// </summary>
			[Serializable()]
            public struct RandomisationStandardRow
            {
	            /// <summary>
	            /// Player, Boss and Generic choose which character groups a row applies to;
	            /// StandardRowEnabled is true when any of them is set.
	            /// </summary>
	            public bool Player;
	            public bool Boss;
	            public bool Generic;
	            /// <summary>
	            /// Range and percentage used by the row's chosen method.
	            /// </summary>
	            public MinMaxVar MinMax;
				public RandoMethod Method;
				/// <summary>
				/// Its meaning depends on the row: it preserves zero values for stars and pursuit,
				/// enables fog on clear chapters, and enables class skill swapping.
				/// </summary>
				public bool SpecialModifier;

				/// <summary>
				/// special defaults to false, so rows built without it never turn on the extra
				/// behaviour.
				/// </summary>
				public RandomisationStandardRow(bool player, bool boss, bool generic, int min, int max, int var, RandoMethod method, bool special = false)
				{
					Player = player;
					Boss = boss;
					Generic = generic;
					MinMax = new MinMaxVar(min, max, var);
					Method = method;
					SpecialModifier = special;
				}
			}

			/// <summary>
			/// Range and standard deviation percentage/min/max min/max user settings.
			/// </summary>
			[Serializable()]
			public struct MinMaxVar
			{
				/// <summary>
				/// Min and Max bound randomised values; Chaotic draws and the fog level exclude
				/// Max.
				/// </summary>
				public int Min;
				public int Max;
				/// <summary>
				/// A percentage spread in StandardIntRando, and for fog it is halved into a
				/// probability.
				/// </summary>
				public int Var;

				public MinMaxVar(int min, int max, int var)
				{
					Min = min;
					Max = max;
					Var = var;
				}
			}

			/// <summary>
			/// Generalised user-value weapon randomisation settings.
			/// </summary>
			[Serializable()]
			public struct WeaponSettings
			{
				/// <summary>
				/// Only Enabled is read directly in the item loop; the whole struct is passed to
				/// RandomiseWeaponData.
				/// </summary>
				public bool Enabled;
				public MinMaxVar Damage;
				public MinMaxVar Hit;
				public MinMaxVar Crit;
				public MinMaxVar Weight;
				public MinMaxVar Durability;
				public bool OnHit;
				public bool Skills;

				public WeaponSettings(bool enabled, MinMaxVar damage, MinMaxVar hit, MinMaxVar crit, MinMaxVar weight, MinMaxVar dur, bool onHit, bool skills)
				{
					Enabled = enabled;
					Damage = damage;
					Hit = hit;
					Crit = crit;
					Weight = weight;
					Durability = dur;
					OnHit = onHit;
					Skills = skills;
				}
			}

			/// <summary>
			/// Whether any character group of the row is enabled.
			/// </summary>
			public static bool StandardRowEnabled(RandomisationStandardRow randomisationStandardRow)
			{
				// A row with all three group flags off counts as disabled, and every per-character
				// check built on it is skipped.
				return randomisationStandardRow.Player || randomisationStandardRow.Boss || randomisationStandardRow.Generic;
			}

			/// <summary>
			/// Generalised user-value character stats.
			/// </summary>
			public RandomisationStandardRow CharBases;

            /// <summary>
            /// Generalised user-value character growths.
            /// </summary>
            public RandomisationStandardRow CharGrowths;

            /// <summary>
            /// Generalised user-value class transformation and resulting character changes.
            /// </summary>
            public RandomisationStandardRow CharClasses;

			/// <summary>
			/// Generalised user-value character skills.
			/// </summary>
			public RandomisationStandardRow Skills;

            /// <summary>
            /// Generalised user-value character movement stars.
            /// </summary>
            public RandomisationStandardRow MoveStars;

            /// <summary>
            /// Generalised user-value character leadership stars.
            /// </summary>
            public RandomisationStandardRow LeadStars;

            /// <summary>
            /// Generalised user-value character pursuit critical.
            /// </summary>
            public RandomisationStandardRow PursuitCrit;

			/// <summary>
			/// Randomisation of chapter fog values.
			/// </summary>
			public RandomisationStandardRow Fog;

			/// <summary>
			/// Randomise the locations scrolls appear in globally, with no security of being in a prf.
			/// </summary>
			public RandomisationStandardRow Scrolls;

            /// <summary>
            /// Generalised user-value class bases.
            /// </summary>
            public RandomisationStandardRow ClassBases;

            /// <summary>
            /// Generalised user-value class movement.
            /// </summary>
            public RandomisationStandardRow ClassMove;

            /// <summary>
            /// User weapon settings, combative statistics (damage, weight, uses, hit, crit).
            /// </summary>
            public WeaponSettings Weapons;

			/// <summary>
			/// Allow first-class characters to promote via a random promotable inclusive class.
			/// </summary>
			public bool Promotions;

			/// <summary>
			/// Remove weapon proficiency locks from elite weapons.
			/// </summary>
			public bool PrfLocks;

			/// <summary>
			/// Preparations shop contains Fire, Heal, Knight Proof and a Door Key.
			/// </summary>
			public bool FireHealPreps;

            /// <summary>
            /// Knight Proof preparations option.
            /// </summary>
            public bool KnightProofPreps;

			/// <summary>
			/// Allow all terrain segments to be crossed on all units.
			/// </summary>
			public bool AllTerrain;

            /// <summary>
            /// Allow unused items to be placed (some risk of line crash/fatal error).
            /// </summary>
            public bool UnusedItems;

            /// <summary>
            /// Normal generic randomisation.
            /// </summary>
            public bool GenericCharacterRando;

            /// <summary>
            /// Are enemies constrained by roster colour?
            /// </summary>
            public bool GenericFactionsPreserved;

            /// <summary>
            /// Should ballistas be found somewhere in generic rosters?
            /// </summary>
            public bool GenericIncludeBallista;

            /// <summary>
            /// Ensure generic characters cannot equip illegal bows.
            /// </summary>
            public bool GenericApproxPower;

            /// <summary>
            /// Randomise all unit inventory items.
            /// </summary>
            public bool EquipmentAllRando;

            /// <summary>
            /// Only randomise a player's inventory items if they cannot equip something.
            /// </summary>
            public bool EquipmentSimilarPower;

            /// <summary>
            /// Dependent on mode, either: EquipmentAllRando, !EquipmentSimilarPower - 0 to 100 integer percentage chance
            /// </summary>
            public int EquipmentMoreStuffFactor;

            /// <summary>
            /// Proportional growth scaling all units on a per-level basis.
            /// </summary>
            public bool DifficultyGrowths;

            /// <summary>
            /// Should growth-rate scaling uest a fixed base stat amount to compensate?
            /// </summary>
            public bool DifficultyFixedGrowthBoost;

            /// <summary>
            /// Value of a fixed base stat boost for fixed growth bases.
            /// </summary>
            public int DifficultyGrowthMod;

            /// <summary>
            /// Rerandomisation of item in-shop.
            /// </summary>
            public bool ItemShops;

            /// <summary>
            /// Rerandomisation of item in-chapter.
            /// </summary>
            public bool ItemChests;

            /// <summary>
            /// Rerandomisation of item in-chapter.
            /// </summary>
            public bool ItemVillages;

            /// <summary>
            /// Rerandomisation of item scripted gives.
            /// </summary>
            public bool ItemGives;

            public RandoMethod ItemMethod;
		}

		/// <summary>
		/// User configuration mode to distinguish different forms of randomisation.
		/// </summary>
		public enum RandoMethod
		{
			/// <summary>
			/// Randmisation weighted by boundary approach percentage.
			/// </summary>
			AdjustedSingle,

			/// <summary>
			/// Randmisation weighted by boundary approach percentage, values affect others to match sum of changes (growths).
			/// </summary>
			AdjustedPool,

			/// <summary>
			/// Randomisation of values between the bounds in a completely even/random fashion.
			/// </summary>
			Chaotic,

			/// <summary>
			/// Not a singular values method but a randomisation procedure that reorders, remove or duplicates its own members - this works on groups of values (fec, weaponry, skills).
			/// </summary>
			GroupRedistribution
		}
    }
}
