// Stand-in for Rewired: the map enabler, whose rule sets switch map categories on and off when applied.
using System.Collections.Generic;

namespace Rewired
{
    public class MapEnabler
    {
        public readonly List<RuleSet> ruleSets = new List<RuleSet>();

        // Each category is on exactly when an enabled rule set names it.
        public void Apply()
        {
            ReInput.enabledCategories.Clear();
            foreach (RuleSet r in ruleSets)
            {
                if (!r.enabled) continue;
                foreach (string c in r.categories) ReInput.enabledCategories.Add(c);
            }
        }
    }

    public class RuleSet
    {
        public string tag;
        public bool enabled;
        internal readonly string[] categories;

        internal RuleSet(string tag, bool enabled, string[] categories)
        {
            this.tag = tag;
            this.enabled = enabled;
            this.categories = categories;
        }
    }
}
