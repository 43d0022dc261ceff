/*
 * Collects APIState entries by key and aggregates them: success only if every entry succeeded,
 * errors joined from the failed entries, record counts summed, and the span from the earliest
 * start to the latest end.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace RenreLin.Models{
	public class APIStates : Dictionary<string, APIState>
	{
		public string Name { get; set; }
		public APIStates(string name)
		{
			this.Name = name;
		}
		public bool Success => this.All(u => u.Value.Success);
		public string Errors
		{
			get
			{
				var errors = new List<string>();
				foreach (var state in this)
					if(!state.Value.Success)
						errors.Add(state.Value.Error);
				return string.Join(", ", errors);
			}
		}

		public int? RecordCount 
		{
			get {
				var count = 0;
				foreach (var state in this)
					count += state.Value.Count;
				return count;
			}
			set { this.recordCount = value; }
		}
		/// <summary>
		/// Gives the number of entries only when all of them succeeded, otherwise null.
		/// </summary>
		public int? RequestCount => Success ? (int?)this.Count : null;
		private int? recordCount = 0;
		public DateTime StartTime => this.Min(u => u.Value.StartTime);
		public DateTime? EndTime => this.Max(u => u.Value.EndTime);
		public TimeSpan? Duration => EndTime - StartTime;
	}
}
