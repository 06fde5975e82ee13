using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Newtonsoft.Json;

namespace Gallanix.Update
{
    /// <summary>
    /// Sensitive-word filter: a trie (DFA) over the word list shipped as src/Data/SensitiveWords.json.
    /// Letters are matched without case.
    /// </summary>
    public static class DFA
    {
        private class Node
        {
            public Dictionary<char, Node> next = new Dictionary<char, Node>();
            public bool isEnd;
        }

        private static Node root;

        public static void Load()
        {
            root = new Node();
            Assembly assembly = typeof(DFA).Assembly;
            string resource = Array.Find(assembly.GetManifestResourceNames(), name => name.EndsWith("SensitiveWords.json"));
            using (StreamReader reader = new StreamReader(assembly.GetManifestResourceStream(resource)))
            {
                foreach (string word in JsonConvert.DeserializeObject<string[]>(reader.ReadToEnd()))
                {
                    Node node = root;
                    foreach (char c in word.ToLowerInvariant())
                    {
                        Node child;
                        if (!node.next.TryGetValue(c, out child))
                        {
                            child = node.next[c] = new Node();
                        }
                        node = child;
                    }
                    node.isEnd = true;
                }
            }
        }

        /// <summary>
        /// Gives the text with every listed word replaced by as many '*'; contains tells whether
        /// any was found. The longest word starting at each place is taken.
        /// </summary>
        public static string FilterWords(string text, out bool contains)
        {
            contains = false;
            char[] result = text.ToCharArray();
            for (int i = 0; i < text.Length; i++)
            {
                Node node = root;
                int end = -1;
                for (int j = i; j < text.Length && node.next.TryGetValue(char.ToLowerInvariant(text[j]), out node); j++)
                {
                    if (node.isEnd)
                    {
                        end = j;
                    }
                }
                for (int j = i; j <= end; j++)
                {
                    result[j] = '*';
                    contains = true;
                }
            }
            return new string(result);
        }
    }
}
