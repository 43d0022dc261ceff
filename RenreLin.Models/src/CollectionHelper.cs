using System.Collections;
namespace RenreLin.Models{
	public static class CollectionHelper
	{
		public static int MoveUpList(IList collection, object itemToMove)
		{
			var currentOrdinal = collection.IndexOf(itemToMove);

			// An item that is not in the list has index -1 and is returned unchanged.
			if (currentOrdinal > 0)
			{
				// Move the item up in the list
				collection.Insert(currentOrdinal - 1, itemToMove);
				// Now remove the old marker
				collection.RemoveAt(currentOrdinal + 1);
			}
			return collection.IndexOf(itemToMove);
		}
		public static int MoveDownList(IList collection, object itemToMove)
		{
			var currentOrdinal = collection.IndexOf(itemToMove);

			// Inserting at index+2 lands after the next item and leaves the original copy at its
			// old index.
			if (currentOrdinal < collection.Count - 1)
			{
				// Move the item down in the list
				collection.Insert(currentOrdinal + 2, itemToMove);
				// Now remove the old marker
				collection.RemoveAt(currentOrdinal);
			}
			return collection.IndexOf(itemToMove);
		}
	}
}
