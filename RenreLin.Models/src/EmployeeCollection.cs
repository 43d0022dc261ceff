/*
 * Dictionary of items keyed by code and tagged with an employee id, with the lookups marked
 * Selectable.
 */
using System.Collections.Generic;
using System.Linq;
namespace RenreLin.Models{
	public class EmployeeCollection<T> : Dictionary<string, T>
	{
		public string EmployeeId { get; set; }
		[RenreLin.Models.Target.Selectable]
		public string GetCodes()
		{
			return string.Join(",", this.Keys);
		}
		[RenreLin.Models.Target.Selectable]
		public bool HasCode(string key)
		{
			return this.ContainsKey(key);
		}
		[RenreLin.Models.Target.Selectable]
		public T GetByCode(string key)
		{
			// Scans the entries one by one; a missing key gives default(T) instead of throwing as
			// the indexer would.
			return this.FirstOrDefault(x => x.Key == key).Value;
		}
		public T GetElementAt(int index)
		{
			// An index past the end returns default(T); enumeration order decides which entry an
			// index reaches.
			if (this.Count < index + 1)
				return default(T);
			return this.ElementAt(index).Value;
		}
		public EmployeeCollection(string employeeId)
		{
			this.EmployeeId = employeeId;
		}
	}
}
