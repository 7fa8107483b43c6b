using System.Collections.Generic;

namespace Mitero.LANROVIA.RevitTools.Common.Utils
{
	/// <summary>
	/// Extensions to Enumerables for working with Sets.
	/// </summary>
	public static class IEnumerableExtensions
	{
		/// <summary>
		/// Converts an enumerable to a HashSet, removing duplicates.
		/// </summary>
		/// <typeparam name="T">Enumerable type</typeparam>
		/// <param name="enumerable">Enumerable</param>
		/// <returns>Converted collection without duplicates</returns>
		public static HashSet<T> ToHashSet<T>(this IEnumerable<T> enumerable)
		{
			var hashset = new HashSet<T>();
			foreach (var element in enumerable)
			{
				if (!hashset.Contains(element)) hashset.Add(element);
			}
			return hashset;
		}
	}
}
