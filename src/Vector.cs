using System;
using System.Collections;

namespace SOLRILIN
{
	/// <summary>
	/// Insertion-ordered list of the chart ticks, plotted points and alert history.
	/// </summary>
	public class Vector : ArrayList
	{
		public int size()
		{
			return Count;
		}

		public object elementAt(int f_nIndex)
		{
			if (f_nIndex < 0 || f_nIndex >= Count)
				return null;
			return this[f_nIndex];
		}

		public object firstElement()
		{
			return this[0];
		}

		public object lastElement()
		{
			return this[Count - 1];
		}
	}
}
