using System;
using System.IO;

namespace fe5Randomiser
{
    public static class SeedWords
    {
        /// <summary>
        /// The three word lists are read from the working directory when the class is first used;
        /// if any file is missing, every call fails with a type initialisation error.
        /// </summary>
        static readonly string[] seedWord1 = File.ReadAllLines("Adjectives.txt");
        static readonly string[] seedWord2 = File.ReadAllLines("Roles.txt");
        static readonly string[] seedWord3 = File.ReadAllLines("Names.txt");

        public static string GetNewSeedPhrase()
        {
            Random random = new Random();

            // Each call builds a new Random, so two calls very close together may get the same
            // default seed and return the same phrase.
            return seedWord1[random.Next(seedWord1.Length)] + seedWord2[random.Next(seedWord2.Length)] + seedWord3[random.Next(seedWord3.Length)];
        }

        public static int PhraseToSeed(string phrase)
        {
            int val = 0;
            for (int i = 0; i < phrase.Length; i++)
            {
                // Each step multiplies by 31 and adds the character code, wrapping silently on
                // overflow (unchecked by default), so the same phrase always gives the same seed.
                // For example, "ab" gives 31*97+98 = 3105, and an empty phrase gives 0.
                val = 31 * val + phrase[i];
            }
            return val;
        }


    }
}
