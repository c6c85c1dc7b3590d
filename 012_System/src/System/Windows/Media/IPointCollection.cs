namespace System.Windows.Media
{
   /// <summary>
   /// A collection of points.
   /// </summary>
   public interface IPointCollection
       : System.Collections.IEnumerable,
         System.Collections.Generic.ICollection<Point>,
         System.Collections.Generic.IEnumerable<Point>
   {

       /// <summary>
       /// Indexer (C# Only).
       /// </summary>
       Point this[int index] { get; set; }
   }
}
