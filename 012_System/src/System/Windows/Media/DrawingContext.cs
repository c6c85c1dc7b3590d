/*
 * Gives a Visual access to the shader pipe that holds its drawing instructions and content bounds.
 * The pipe is fetched from the ShaderTree on first use of ShaderPipe and then cached, so
 * Instructions and GetContentBounds both go through that same lazily found pipe.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Windows;

using X11;

namespace System.Windows.Media
{
   public class DrawingContext
   {
      #region private fields

      private Visual      _ownerVisual;
      private ShaderTree  _shaderTree;
      private ShaderPipe  _shaderPipe;

      #endregion

      #region Private Constructor

      /// <summary>
      /// Private, so every instance made outside this class has a non-null owner visual and shader
      /// tree.
      /// </summary>
      private DrawingContext() {}

      public DrawingContext(Visual ownerVisual, ShaderTree shaderTree)
      {
         if (ownerVisual == null)
         {
            throw new ArgumentNullException("ownerVisual");
         }

         if (shaderTree == null)
         {
            throw new ArgumentNullException("shaderTree");
         }

         _ownerVisual = ownerVisual;
         _shaderTree  = shaderTree;
      }

      #endregion

      #region Public Properties

      public ShaderPipe ShaderPipe
      {
         get
         {
            // The pipe is keyed by the owner's items host or visual parent together with the
            // owner; a null result is not cached, so the lookup runs again on the next read.
            if (_shaderPipe == null)
            {
               _shaderPipe = _shaderTree.GetOrAddPipe(_ownerVisual.InternalItemsHostOrVisualParent, _ownerVisual);
            }

            return _shaderPipe;
         }
      }

      /// <summary>
      /// Provides access to the Instructions from DrawingContext
      /// </summary>
      public IList<IShaderInstruction> Instructions
      {
         get
         {
            return ShaderPipe != null ? ShaderPipe.Instructions : null;
         } 
      }

      #endregion

      #region Public Method

      public Rect GetContentBounds()
      {
         return ShaderPipe != null ? ShaderPipe.ContentBounds : Rect.Empty;
      }

      #endregion
   }
}
