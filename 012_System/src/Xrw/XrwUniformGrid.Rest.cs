namespace Xrw {
   public partial class XrwUniformGrid {
      /// <summary>The number of columns the last layout used.</summary>
      protected int _currentColumnCount = 0;
      /// <summary>The number of rows the last layout used.</summary>
      protected int _currentRowCount = 0;
      /// <summary>The number of columns set by 'ColumnCount'; 0 or less derives it from the space and the children.</summary>
      protected int _fixedColumnCount = 0;
      /// <summary>The number of rows set by 'RowCount'; 0 or less derives it from the space and the children.</summary>
      protected int _fixedRowCount = 0;

      /// <summary>The margins a uniform grid keeps around a child within its cell.</summary>
      public partial class ChildConstraints {
         public int LeftMargin = 0;
         public int RightMargin = 0;
         public int TopMargin = 0;
         public int BottomMargin = 0;
      }
   }
}
