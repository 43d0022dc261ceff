using System.Collections;
using RenreLin.Models;

namespace RenreLin.Helpers
{
    /// <summary>
    /// Moves an item of a list one place up or down, e.g. a row of a bound grid.
    /// </summary>
    public static class ICollectionExtensions
    {
        /// <summary>
        /// Moves the item one place up; returns its new index.
        /// </summary>
        public static int MoveUpList(this IList list, object item)
        {
            return CollectionHelper.MoveUpList(list, item);
        }

        /// <summary>
        /// Moves the item one place down; returns its new index.
        /// </summary>
        public static int MoveDownList(this IList list, object item)
        {
            return CollectionHelper.MoveDownList(list, item);
        }
    }
}
