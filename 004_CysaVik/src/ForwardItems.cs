/*
 * Holds a list of forwarding rules and an Active switch. Add filters and normalizes new rules, and
 * GetHasActiveForwardings reports whether forwarding would apply.
 */
using System.Linq;
using System.Collections.Generic;

namespace CysaVik
{
    public class ForwardItems
    {
        private bool active;

        private List<ForwardItem> items = new List<ForwardItem>();

        public ForwardItems()
        {
        }

        public List<ForwardItem> Items
        {
            get { return this.items; }
            set { this.items = value; }
        }

        public bool Active
        {
            get { return this.active; }
            set { this.active = value; }
        }

        /// <summary>
        /// Drops the item without any notice if it yields no recipients. Otherwise it rewrites the
        /// caller's item, rejoining the cleaned recipients with Constants.RecipientSeparator, then
        /// adds it.
        /// </summary>
        public void Add(ForwardItem item)
        {
            List<string> recipients = item.GetRecipientList();

            if (recipients.Any())
            {
                item.Recipients = string.Join(Constants.RecipientSeparator, recipients);

                this.Items.Add(item);
            }
        }

        public bool GetHasActiveForwardings()
        {
            // True only when Active is set and at least one item has non-whitespace Recipients.
            // The Items setter and list can also be changed without going through Add.
            return this.Active && this.Items.Any(i => !string.IsNullOrWhiteSpace(i.Recipients));
        }

        public ForwardItems GetDeepCopy()
        {
            return Serializer.GetObjectCopy(this);
        }
    }
}
