using System;
using System.Collections;

namespace cblListDsn
{
	/// <summary>
	/// A table of the query: its correlation name and its columns.
	/// </summary>
	internal class QTable
	{
		public string Schema;
		public string Name;
		public string Corr;
		public ArrayList Cols = new ArrayList();
	}

	/// <summary>
	/// A column of a query table, or a function column (Func 1 SUM .. 5 COUNT over Base).
	/// Text is the name the control shows: "table.column", or "SUM_column".
	/// </summary>
	internal class QCol
	{
		public QTable Table;
		public string Name;
		public string Text;
		public string SqlType;
		public int Precision;
		public int Scale;
		public bool Nullable;
		public int TypeClass;
		public string HostVar;
		public string IndVar;
		public bool Selected;
		public int Func;
		public QCol Base;
	}

	/// <summary>
	/// A criterion: Col Condition target, where Target is 0 host variable, 1 literal, 2 free
	/// text, 3 another column (Col2).
	/// </summary>
	internal class QCriterion
	{
		public QCol Col;
		public string Condition;
		public int Target;
		public string Value;
		public QCol Col2;
		public bool And;
	}

	internal class QJoin
	{
		public QCol Left;
		public QCol Right;
	}

	internal class QSort
	{
		public QCol Col;
		public bool Desc;
		public bool UseNumber;
		public string Entry;
	}

	/// <summary>
	/// A parameter of the statement that RunQuery runs: a host variable (its literal comes from
	/// UpdateLiteral) or a literal of a criterion.
	/// </summary>
	internal class QParam
	{
		public QCol Col;
		public bool IsHostVar;
		public string Text;
	}
}
