// Stand-in for Microsoft Word's automation object ("Word.Application"), which can't be had
// here: Interaction.CreateObject makes this class where there is no COM. It holds only what
// the program calls on its live path (dlgSpellCheck): a hidden application with a Documents
// collection, and GetSpellingSuggestions, which looks the word up in a plain word list
// ($WORD_DICTIONARY, default /usr/share/dict/words, from Debian's wamerican) and, for a word
// not in it, suggests the listed words one or two edits away, as Word does: an empty
// collection for a correctly spelled word.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;

namespace Word
{
    [ProgId("Word.Application")]
    internal class Application
    {
        private static HashSet<string> _words;
        private const string Letters = "abcdefghijklmnopqrstuvwxyz'";
        private static readonly char[] Punctuation = ".,;:!?\"()[]{}\r\n\t".ToCharArray();

        public Application()
        {
            Documents = new Documents();
        }

        public bool Visible { get; set; }
        public Documents Documents { get; private set; }

        public void Quit()
        {
            foreach (Document doc in Documents.ToList())
                doc.Close(false);
        }

        public SpellingSuggestions GetSpellingSuggestions(string Word)
        {
            var result = new SpellingSuggestions();
            // Punctuation around the word ("Denver." or "(blue)") is not spelling: the word is
            // checked without it and each suggestion gets it back.
            string text = (Word ?? "").Trim();
            string word = text.Trim(Punctuation);
            if (word.Length == 0 || IsCorrect(word))
                return result;
            string prefix = text.Substring(0, text.IndexOf(word, StringComparison.Ordinal));
            string suffix = text.Substring(prefix.Length + word.Length);
            string lower = word.ToLowerInvariant();
            HashSet<string> dict = Dictionary();
            var edits1 = Edits(lower);
            var found = Ranked(lower, edits1.Where(dict.Contains));
            if (found.Count == 0)
                found = Ranked(lower, edits1.SelectMany(Edits).Where(dict.Contains));
            bool capital = char.IsUpper(word[0]);
            foreach (string w in found.Take(10))
                result.Add(prefix + (capital ? char.ToUpperInvariant(w[0]) + w.Substring(1) : w) + suffix);
            return result;
        }

        /// <summary>Closest first: same letters, then same length, then same first letter.</summary>
        private static List<string> Ranked(string word, IEnumerable<string> candidates)
        {
            string letters = new string(word.OrderBy(c => c).ToArray());
            return candidates.Distinct()
                .OrderBy(w => new string(w.OrderBy(c => c).ToArray()) == letters ? 0 : 1)
                .ThenBy(w => Math.Abs(w.Length - word.Length))
                .ThenBy(w => w[0] == word[0] ? 0 : 1)
                .ThenBy(w => w, StringComparer.Ordinal)
                .ToList();
        }

        private static bool IsCorrect(string word)
        {
            if (word.Any(char.IsDigit))
                return true;
            HashSet<string> dict = Dictionary();
            string lower = word.ToLowerInvariant();
            return dict.Contains(lower) || (lower.EndsWith("'s") && dict.Contains(lower.Substring(0, lower.Length - 2)));
        }

        private static IEnumerable<string> Edits(string w)
        {
            for (int i = 0; i <= w.Length; i++)
            {
                string a = w.Substring(0, i), b = w.Substring(i);
                if (b.Length > 0) yield return a + b.Substring(1);
                if (b.Length > 1) yield return a + b[1] + b[0] + b.Substring(2);
                foreach (char c in Letters)
                {
                    if (b.Length > 0) yield return a + c + b.Substring(1);
                    yield return a + c + b;
                }
            }
        }

        private static HashSet<string> Dictionary()
        {
            if (_words == null)
            {
                string path = Environment.GetEnvironmentVariable("WORD_DICTIONARY");
                if (string.IsNullOrEmpty(path))
                    path = "/usr/share/dict/words";
                _words = new HashSet<string>(File.ReadLines(path).Select(l => l.Trim().ToLowerInvariant()).Where(l => l.Length > 0));
            }
            return _words;
        }
    }

    internal class Documents : List<Document>
    {
        public Document Add()
        {
            var doc = new Document(this);
            base.Add(doc);
            return doc;
        }
    }

    internal class Document
    {
        private readonly Documents _owner;

        internal Document(Documents owner)
        {
            _owner = owner;
            ActiveWindow = new Window();
        }

        public Window ActiveWindow { get; private set; }

        public void Close(object SaveChanges = null)
        {
            _owner.Remove(this);
        }
    }

    internal class Window
    {
        public bool Visible { get; set; }
    }

    internal class SpellingSuggestions : IEnumerable
    {
        private readonly List<SpellingSuggestion> _items = new List<SpellingSuggestion>();

        internal void Add(string name)
        {
            _items.Add(new SpellingSuggestion(name));
        }

        public int Count
        {
            get { return _items.Count; }
        }

        public IEnumerator GetEnumerator()
        {
            return _items.GetEnumerator();
        }
    }

    internal class SpellingSuggestion
    {
        internal SpellingSuggestion(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }
    }
}
