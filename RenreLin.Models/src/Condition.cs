/*
 * Holds a when/then pair and renders it as a conditional-operator string.
 */
using System;

namespace RenreLin.Models{
	public class Condition
	{
		public Int32 Id { get; set; }
		public String When { get; set; }
		public String Then { get; set; }
		public Boolean HasChanges { get; set; }
		public Int32 MyProperty { get; set; }

		public Condition()
		{
		}
		public Condition(String when, String then)
		{
			this.When = when;
			this.Then = then;
		}

		public string ToTernary(object falseResult = null)
		{
			// With When "a>1", Then "x" and no argument this gives "(a>1)? x:", with an empty
			// false branch.
			return $"({this.When})? {this.Then}:{falseResult}";
		}
	}
}
