/*
 * Holds nine stat bytes for a character or class in the order HP, strength, magic, skill, speed,
 * defence, build, luck and move, read from and written back to a byte array. Non-character lines
 * store move in the eighth byte, so the constructor moves it to the ninth slot and zeroes luck,
 * and WriteStats puts it back. Between reading and writing, Rando or RandomiseMovement
 * re-randomises values, CorrectToFocus swaps strength and magic to fit a class, and
 * DifficultyBoost adds level-scaled bonuses with caps. WriteLine formats the line as text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace fe5Randomiser.characters
{
    public class StatLine
    {
        /// <summary>
        /// Slot count; the properties below index slots 0 to 8 of Stats in this order, and most
        /// loops treat slot 8, move, separately.
        /// </summary>
        public static readonly int Length = 9;

        public byte HP
        {
            get { return Stats[0]; }
            set { Stats[0] = value; }
        }

        public byte Str
        {
            get { return Stats[1]; }
            set { Stats[1] = value; }
        }

        public byte Mag
        {
            get { return Stats[2]; }
            set { Stats[2] = value; }
        }

        public byte Skl
        {
            get { return Stats[3]; }
            set { Stats[3] = value; }
        }

        public byte Spd
        {
            get { return Stats[4]; }
            set { Stats[4] = value; }
        }

        public byte Def
        {
            get { return Stats[5]; }
            set { Stats[5] = value; }
        }

        public byte Bld
        {
            get { return Stats[6]; }
            set { Stats[6] = value; }
        }

        public byte Lck
        {
            get { return Stats[7]; }
            set { Stats[7] = value; }
        }

        public byte Mov
        {
            get { return Stats[8]; }
            set { Stats[8] = value; }
        }

        /// <summary>
        /// hpInflationFactor lets HP in pooled lines rise to three times max. classHpMinimum and
        /// classBuildMinimum are held back from class base HP and build so pooling cannot take
        /// them. moveScarcityFactor scales move by 4 before randomising.
        /// </summary>
        private static readonly byte hpInflationFactor = 3;
        private static readonly byte classHpMinimum = 10;
        private static readonly byte classBuildMinimum = 3;
        private static readonly byte moveScarcityFactor = 4;
        private static readonly byte growthInflationFactor = 5;
        /// <summary>
        /// Weights for drawing pool points; they sum to 53, so a character point goes to HP with
        /// chance 20 in 53. Growth lines use hpGrowthWeight for HP and defBuildWeight for each of
        /// defence and build instead.
        /// </summary>
        private static readonly byte hpWeight = 20;
        private static readonly byte hpGrowthWeight = 8;
        private static readonly byte strengthWeight = 5;
        private static readonly byte magicWeight = 4;
        private static readonly byte skillWeight = 5;
        private static readonly byte speedWeight = 5;
        private static readonly byte defenceWeight = 4;
        private static readonly byte buildWeight = 5;
        private static readonly byte defBuildWeight = 2;
        private static readonly byte luckWeight = 4;
        private static readonly byte moveWeight = 1;

        public byte[] Stats = new byte[Length];

        public StatLine()
        {
            Constructor(new byte[Length], true);
        }

        public StatLine(byte[] stats, bool isCharacter = true)
        {
            Constructor(stats, isCharacter);
        }

        public StatLine(byte[] rom, int memLoc, bool isCharacter = true)
        {
            // Reads nine bytes from memLoc; near the end of rom, Take yields fewer bytes and the
            // missing slots stay zero.
            Constructor(rom.Skip(memLoc).Take(Length).ToArray(), isCharacter);
        }

        /// <summary>
        /// Non-character lines carry move in the eighth byte, so it is moved to Mov and Lck is
        /// zeroed, giving every StatLine the same nine-slot layout.
        /// </summary>
        private void Constructor(byte[] stats, bool isCharacter)
        {
            // A source longer than nine bytes makes CopyTo throw.
            stats.CopyTo(Stats, 0);
            if (!isCharacter)
            {
                Mov = Lck;
                Lck = 0;
            }
        }

        public byte[] GetClassStats()
        {
            // Rebuilds the eight-byte non-character layout by dropping slot 8 and putting Mov in
            // slot 7; for example, HP..Bld, 0, 6 gives HP..Bld, 6.
            byte[] classStats = Stats.Take(Length - 1).ToArray();
            classStats[Length - 2] = Mov;
            return classStats;
        }

        public void CorrectToFocus(classes.Class classToCheck, bool isClass = false)
        {
            bool strengthLeads = false;
            // After this switch, strength is at least magic for Physical, Quick and Amoured
            // classes, and magic is at least strength for Magic ones; Hybrid changes nothing. For
            // example, a Physical class with Str 3 and Mag 7 ends with Str 7 and Mag 3.
            switch (classes.HelperFunctions.GetClassFocus(classToCheck))
            {
                case classes.ClassFocus.Magic:
                    if (Str > Mag)
                    {
                        byte temp = Mag;
                        Mag = Str;
                        Str = temp;
                    }
                    break;
                case classes.ClassFocus.Quick:
                    strengthLeads = true;
                    break;
                case classes.ClassFocus.Amoured:
                    strengthLeads = true;
                    break;
                case classes.ClassFocus.Physical:
                    strengthLeads = true;
                    break;
                case classes.ClassFocus.Hybrid:
                    break;
            }
            if (strengthLeads && (Mag > Str))
            {
                byte temp = Str;
                Str = Mag;
                Mag = temp;
            }
        }

        public void Rando(CoreProcess.RandoMethod randoMethod, Random r, int min, int max, int vari, bool isClass, bool isGrowth = false, bool includeMove = false)
        {
            // A method with no case here leaves the line untouched.
            switch (randoMethod)
            {
                case CoreProcess.RandoMethod.AdjustedSingle:
                    AdjustedSingle(r, min, max, vari, isClass, isGrowth, includeMove);
                    break;
                case CoreProcess.RandoMethod.AdjustedPool:
                    AdjustedPool(r, min, max, vari, isClass, isGrowth, includeMove);
                    break;
                case CoreProcess.RandoMethod.Chaotic:
                    Chaotic(r, min, max, vari, isClass, isGrowth, includeMove);
                    break;
            }
        }

        /// <summary>
        /// isGrowth is unused here. For class lines slot 7 (luck) is skipped because the
        /// constructor set it to zero. Move is left to includeMove.
        /// </summary>
        public void AdjustedSingle(Random random, int min, int max, int vari, bool isClass, bool isGrowth, bool includeMove = false)
        {
            for (int i = 0; i < (Length - 1); i++)
            {
                // Each slot is passed separately to StandardByteRando with its current value, so
                // slots do not trade points as they do in AdjustedPool.
                if (!isClass || i != 7)
                {
                    SingleAdjustedStat(random, min, max, vari, i);
                }
            }
            // Move is scaled up by 4 so the variance acts on a finer scale, then divided back,
            // which truncates, e.g. 5 becomes 20, is varied to 23, and ends as 5.
            if (includeMove)
            {
                Mov *= moveScarcityFactor;
                SingleAdjustedStat(random, min, max, vari, Length - 1);
                Mov /= moveScarcityFactor;
            }
        }

        public void AdjustedPool(Random random, int min, int max, int vari, bool isClass, bool isGrowth, bool includeMove = false)
        {
            // lengthLocal counts the leading slots that join the pool, and maxWeight is the total
            // of their draw weights: 7 slots and 48 for a class, 8 and 52 for a character without
            // move, and all 9 and 53 with move.
            int lengthLocal = Length;
            int maxWeight = hpWeight + strengthWeight + magicWeight + skillWeight + speedWeight + defenceWeight + buildWeight + luckWeight + moveWeight;
            if (isClass)
            {
                lengthLocal -= 2;
                maxWeight -= luckWeight;
                maxWeight -= moveWeight;
            }
            else if (!includeMove)
            {
                lengthLocal--;
                maxWeight -= moveWeight;
            }
            // For class base lines, 10 HP and 3 build are taken off first, clamped at zero, and
            // added back after the reset, so they never enter the pool. For example, HP 22 with
            // min 0 gives 12 to the pool and ends the reset at 10.
            if (isClass && !isGrowth)
            {
                HP -= (byte)Math.Min(classHpMinimum, HP);
                Bld -= (byte)Math.Min(classBuildMinimum, Bld);
            }
            // Scaling by 4 makes each pool point a quarter of a move; the remainder under a whole
            // move is turned back into points at the end.
            if (includeMove)
            {
                Mov *= moveScarcityFactor;
            }
            // Growths are divided by 5 so that each pool point is worth 5%, and min and max are
            // scaled to match. Growth weights swap HP 20 for 8 and Def 4 plus Bld 5 for 2 each,
            // e.g. 53 becomes 36 for a full character line.
            if (isGrowth)
            {
                for (int i = 0; i < lengthLocal; i++)
                {
                    Stats[i] /= growthInflationFactor;
                }
                min /= growthInflationFactor;
                max /= growthInflationFactor;
                maxWeight += hpGrowthWeight + defBuildWeight * 2 - hpWeight - defenceWeight - buildWeight;
            }
            // Every pooled slot is reset to min and its excess over min is added to the pool; a
            // slot below min rises to min at no cost. For example, slots 5, 2 and 9 with min 3
            // give a pool of 2 + 0 + 6 = 8.
            int pool = 0;
            for (int i = 0; i < lengthLocal; i++)
            {
                pool += Math.Max(Stats[i] - min, 0);
                Stats[i] = (byte)min;
            }
            if (isClass && !isGrowth)
            {
                HP += classHpMinimum;
                Bld += classBuildMinimum;
            }
            // The total is re-drawn by StandardIntRando with the old pool as its value and bounds
            // of min and max times the slot count.
            pool = CoreProcess.StandardIntRando(random, min * lengthLocal, max * lengthLocal, vari, pool);
            int toSkip = 0;
            int select;
            // Each point picks a slot by weight. For a character line without growth, draws 0–19
            // give HP, 20–24 strength, 25–28 magic, 29–33 skill, 34–38 speed, 39–42 defence, 43–47
            // build, 48–51 luck and 52 move. Dropping trailing weights from maxWeight puts the
            // later slots out of reach.
            for (int i = 0; i < pool; i++)
            {
                select = random.Next(maxWeight);
                if ((select < hpWeight && !isGrowth) || (select < hpGrowthWeight & isGrowth))
                {
                    select = 0;
                }
                else
                {
                    if (isGrowth)
                    {
                        select -= hpGrowthWeight;
                    }
                    else
                    {
                        select -= hpWeight;
                    }
                    if (select < strengthWeight)
                    {
                        select = 1;
                    }
                    else if ((select -= strengthWeight) < magicWeight)
                    {
                        select = 2;
                    }
                    else if ((select -= magicWeight) < skillWeight)
                    {
                        select = 3;
                    }
                    else if ((select -= skillWeight) < speedWeight)
                    {
                        select = 4;
                    }
                    else
                    {
                        select -= speedWeight;
                        // On growth class lines, the isClass test sends every draw past defence to
                        // build, and maxWeight 31 leaves luck and move out of reach.
                        if (isGrowth)
                        {
                            if (select < defBuildWeight)
                            {
                                select = 5;
                            }
                            else if ((select -= defBuildWeight) < defBuildWeight | isClass)
                            {
                                select = 6;
                            }
                            else if ((select -= defBuildWeight) < luckWeight)
                            {
                                select = 7;
                            }
                            else
                            {
                                select = 8;
                            }
                        }
                        else
                        {
                            if (select < defenceWeight)
                            {
                                select = 5;
                            }
                            else if ((select -= defenceWeight) < buildWeight)
                            {
                                select = 6;
                            }
                            else if (isClass)
                            {
                                select = 8;
                            }
                            else if ((select -= buildWeight) < luckWeight)
                            {
                                select = 7;
                            }
                            else
                            {
                                select = 8;
                            }
                        }
                    }
                }
                // A point lands only if the slot is below max, or, for HP on a non-growth line,
                // below three times max; otherwise it is counted in toSkip. For example, with max
                // 20, HP can reach 60.
                if (Stats[select] < max || (select == 0 && HP < max * hpInflationFactor && !isGrowth))
                {
                    Stats[select]++;
                }
                else
                {
                    toSkip++;
                }
            }
            // Growth values return to percent in steps of 5, so remainders lost in the first
            // division stay lost; for example, a 53 that gains no points returns as 50.
            if (isGrowth)
            {
                for (int i = 0; i < lengthLocal; i++)
                {
                    Stats[i] *= growthInflationFactor;
                }
            }
            // The part of move under a whole unit goes back to toSkip; for example, a scaled move
            // of 22 leaves 2 points and ends as 5.
            if (includeMove)
            {
                toSkip += Mov % moveScarcityFactor;
                Mov /= moveScarcityFactor;
            }
            // For growths, min and max are multiplied back by 5 after truncation, so 12 returns as
            // 10, and each spilled point adds 5.
            byte step = 1;
            if (isGrowth)
            {
                step *= growthInflationFactor;
                min *= growthInflationFactor;
                max *= growthInflationFactor;
            }
            // Saved points go to HP until it reaches its cap, then each goes to the first later
            // pooled slot below max; once every slot is full, further points are dropped.
            for (int i = 0; i < toSkip; i++)
            {
                if ((HP < (hpInflationFactor * max) && !isGrowth) || HP < max)
                {
                    HP += step;
                }
                else
                {
                    for (int j = 1; j < lengthLocal; j++)
                    {
                        if (Stats[j] < max)
                        {
                            Stats[j] += step;
                            break;
                        }
                    }
                }
            }
        }

        public void Chaotic(Random random, int min, int max, int vari, bool isClass, bool isGrowth, bool includeMove = false)
        {
            // Every slot before move, except luck on class lines, is drawn uniformly from min up
            // to max minus one, ignoring its old value and vari.
            for (int i = 0; i < (Length - 1); i++)
            {
                if (!isClass || i != 7)
                {
                    Stats[i] = (byte)random.Next(min, max);
                }
            }
            // Move uses the same min and max as the other stats, and the draw is then divided by
            // 4; for example, 23 becomes 5.
            if (includeMove)
            {
                Mov = (byte)random.Next(min, max);
                Mov /= moveScarcityFactor;
            }
        }

        public void RandomiseMovement(CoreProcess.RandoMethod randoMethod, Random random, int min, int max, int vari, bool isClass)
        {
            // Class lines with zero move are left as they are.
            if (isClass && Mov == 0)
            {
                return;
            }
            // Unlike in AdjustedSingle and Chaotic, move is not scaled by 4 here, so min and max
            // are in whole move points; AdjustedPool and any other method leave move unchanged.
            switch (randoMethod)
            {
                case CoreProcess.RandoMethod.AdjustedSingle:
                    SingleAdjustedStat(random, min, max, vari, Length - 1);
                    break;
                case CoreProcess.RandoMethod.Chaotic:
                    Mov = (byte)random.Next(min, max);
                    break;
            }
        }

        private void SingleAdjustedStat(Random random, int min, int max, int vari, int statIndex)
        {
            Stats[statIndex] = CoreProcess.StandardByteRando(random, min, max, vari, Stats[statIndex]);
        }

        public void DifficultyBoost(int level, int boost)
        {
            // Each slot gains level times boost percent, truncated, and move gains a quarter of
            // that. For example, level 10 with boost 50 adds 5 to each stat and 1 to move.
            double boostMult = boost / 100.0;
            for (int i = 0; i < Length; i++)
            {
                if (i == Length - 1)
                {
                    boostMult /= moveScarcityFactor;
                }
                Stats[i] += (byte)(level * boostMult);
                // Slots other than HP are capped at 20 after the addition, while HP is capped at
                // 60 below.
                if (i > 0)
                {
                    if (Stats[i] > 20)
                    {
                        Stats[i] = 20;
                    }
                }
            }
            if (HP > 60)
            {
                HP = 60;
            }
        }

        public string WriteLine(bool isCharacter, bool isGrowth = false, bool signed = false)
        {
            // The signed form reads each byte as an sbyte, so 251 prints as -5, and it always
            // shows luck.
            if (signed)
            {
                return $"HP%{(sbyte)HP,3}|ST%{(sbyte)Str,3}|MG%{(sbyte)Mag,3}|SK%{(sbyte)Skl,3}|SP%{(sbyte)Spd,3}|DF%{(sbyte)Def,3}|BD%{(sbyte)Bld,3}|LK%{(sbyte)Lck,3}|MV%{(sbyte)Mov,3}";
            }
            else
            {
                // Luck appears only for characters, since non-character lines hold zero there;
                // stats are padded to width 2 and growths to width 3.
                string luck = "";
                if (!isGrowth)
                {
                    if (isCharacter)
                    {
                        luck = $"|LCK {Lck,2}";
                    }
                    return $"MHP {HP,2}|STR {Str,2}|MAG {Mag,2}|SKL {Skl,2}|SPD {Spd,2}|DEF {Def,2}|BLD {Bld,2}{luck}|Mov{Mov,2}";
                }
                else
                {
                    if (isCharacter)
                    {
                        luck = $"|LK%{Lck,3}";
                    }
                    return $"HP%{HP,3}|ST%{Str,3}|MG%{Mag,3}|SK%{Skl,3}|SP%{Spd,3}|DF%{Def,3}|BD%{Bld,3}{luck}|MV%{Mov,3}";
                }
            }
        }

        public void WriteStats(byte[] rom, int index, bool isCharacter = true)
        {
            // Characters write all nine bytes. Other lines write eight, with Mov overwriting the
            // eighth so luck is not written, matching the layout the constructor reads.
            int toWrite;
            if (isCharacter)
            {
                toWrite = Stats.Length;
            }
            else
            {
                toWrite = Stats.Length - 1;
            }
            for (int i = 0; i < toWrite; i++)
            {
                rom[index + i] = Stats[i];
            }
            if (!isCharacter)
            {
                rom[index + toWrite - 1] = Mov;
            }
        }
    }
}
