// Stand-in for the portal client library: the naming grammar interpreter.
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using SyviRioApi.WSRestV2Response.DocumentTypes;

namespace SyviRioApi.Common.GrammarInterpreter
{
    public class Index
    {
        public string Name { get; set; }
        public string Type { get; set; }
        public string Value { get; set; }
    }

    public static class GrammarInterpretation
    {
        /// <summary>
        /// Returns a new grammar in which each "&lt;Name&gt;" of the name and of the tree that
        /// matches an index name is replaced by that index's value; other tokens, such as
        /// &lt;DocumentName&gt;, stay as they are.
        /// </summary>
        public static Grammar GetInterpretedGrammar(Grammar grammar, List<Index> indexes)
        {
            if (grammar == null)
                return new Grammar();
            return new Grammar { name = Interpret(grammar.name, indexes), tree = Interpret(grammar.tree, indexes) };
        }

        private static string Interpret(string text, List<Index> indexes)
        {
            if (string.IsNullOrEmpty(text) || indexes == null)
                return text;
            return Regex.Replace(text, "<([^<>]+)>", token =>
            {
                var index = indexes.FirstOrDefault(i => i != null && i.Name == token.Groups[1].Value);
                return index == null ? token.Value : index.Value ?? string.Empty;
            });
        }
    }
}
