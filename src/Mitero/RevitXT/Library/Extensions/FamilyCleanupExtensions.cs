/*
 * Helpers that the 007 Family cleanup jobs and RoomData call (absent from the sources, written
 * from their callers): whether a room, space or area is placed, and DistinctBy (not in .NET
 * Framework).
 */
using System;
using System.Collections.Generic;
using Autodesk.Revit.DB;

namespace Mitero.RevitXT.Library.Extensions
{
    public static class FamilyCleanupExtensions
    {
        /// <summary>
        /// Not placed: the room, space or area has no location.
        /// </summary>
        public static bool IsUnreferenced(this SpatialElement element)
        {
            return element.Location == null;
        }

        /// <summary>
        /// Not placed or not enclosed: the room, space or area has no area.
        /// </summary>
        public static bool IsUnplacedRoomOrSpace(this SpatialElement element)
        {
            return element.Area == 0;
        }

        public static IEnumerable<T> DistinctBy<T, TKey>(this IEnumerable<T> source, Func<T, TKey> key)
        {
            var seen = new HashSet<TKey>();
            foreach (var item in source)
            {
                if (seen.Add(key(item))) yield return item;
            }
        }
    }
}
