/*
 * Resource key types built on MarkupExtension: an abstract base whose ProvideValue always returns
 * null, a key that maps a SystemResourceKeyID onto a matching SystemColors color or brush, and a
 * theme key identified only by its ID. SystemResourceKey looks up its resource again on every read
 * of Resource, with nothing cached. SystemThemeKey bases its Equals, GetHashCode and ToString on
 * the ID alone, so two theme keys built from the same ID are equal and hash alike, for example as
 * dictionary keys.
 */
#region Using directives
using System;
using System.Diagnostics;
using System.ComponentModel.Design.Serialization;
using System.Drawing;
using System.Reflection;

using System.Windows;
using System.Windows.Markup;
#endregion

namespace System.Windows {
	/// <summary>
	/// A ResourceKey is a unique identifier for a resource.
	/// </summary>
    public abstract class ResourceKey : MarkupExtension {
        /// <summary>
        /// Protected, so keys can be created only through derived types.
        /// </summary>
        protected ResourceKey () : base () { }

		/// <summary>
		/// Assembly associated with this key.
		/// </summary>
        public abstract Assembly Assembly {
			// SystemResourceKey answers null here, and SystemThemeKey answers the assembly that
			// contains this code.
			get;
			}

		/// <summary>
		/// MarkupExtension ProvideValue implementation; provides no value.
		/// </summary>
		/// <param name="serviceProvider"></param>
		/// <returns>Always 'null'.</returns>
		public override object ProvideValue (IServiceProvider serviceProvider) {
			// Using a key directly as a markup extension produces no value.
			return null;
			}
        } // ResourceKey


	/// <summary>
	/// A ResourceKey whose Object is a System resource, obtained from SystemResources.
	/// </summary>
	internal class SystemResourceKey : ResourceKey {
		/// <summary>
		/// Leaves _id at the enum's default value, so Resource returns whatever that ID maps to.
		/// </summary>
		protected SystemResourceKey () : base () {
			} /* SystemResourceKey */
		
		public SystemResourceKey (SystemResourceKeyID id) {
			_id = id;
			} /* SystemResourceKey */

		/// <summary>
		/// A system resource key is not tied to any assembly.
		/// </summary>
		public override Assembly Assembly {
			get { return null; }
			}

		internal object Resource {
			get {
				// Each Color ID returns the SystemColors color of the same name, and each Brush ID
				// returns the brush of the same name; any ID without a case ends in the null
				// return below.
				switch (_id) {
					#region Key enum to resource mapping
					// Colors
					case SystemResourceKeyID.ActiveBorderColor: return SystemColors.ActiveBorderColor;
					case SystemResourceKeyID.ActiveCaptionColor: return SystemColors.ActiveCaptionColor;
					case SystemResourceKeyID.ActiveCaptionTextColor: return SystemColors.ActiveCaptionTextColor;
					case SystemResourceKeyID.AppWorkspaceColor: return SystemColors.AppWorkspaceColor;
					case SystemResourceKeyID.ControlColor: return SystemColors.ControlColor;
					case SystemResourceKeyID.ControlDarkColor: return SystemColors.ControlDarkColor;
					case SystemResourceKeyID.ControlDarkDarkColor: return SystemColors.ControlDarkDarkColor;
					case SystemResourceKeyID.ControlLightColor: return SystemColors.ControlLightColor;
					case SystemResourceKeyID.ControlLightLightColor: return SystemColors.ControlLightLightColor;
					case SystemResourceKeyID.ControlTextColor: return SystemColors.ControlTextColor;
					case SystemResourceKeyID.DesktopColor: return SystemColors.DesktopColor;
					case SystemResourceKeyID.GradientActiveCaptionColor: return SystemColors.GradientActiveCaptionColor;
					case SystemResourceKeyID.GradientInactiveCaptionColor: return SystemColors.GradientInactiveCaptionColor;
					case SystemResourceKeyID.GrayTextColor: return SystemColors.GrayTextColor;
					case SystemResourceKeyID.HighlightColor: return SystemColors.HighlightColor;
					case SystemResourceKeyID.HighlightTextColor: return SystemColors.HighlightTextColor;
					case SystemResourceKeyID.HotTrackColor: return SystemColors.HotTrackColor;
					case SystemResourceKeyID.InactiveBorderColor: return SystemColors.InactiveBorderColor;
					case SystemResourceKeyID.InactiveCaptionColor: return SystemColors.InactiveCaptionColor;
					case SystemResourceKeyID.InactiveCaptionTextColor: return SystemColors.InactiveCaptionTextColor;
					case SystemResourceKeyID.InfoColor: return SystemColors.InfoColor;
					case SystemResourceKeyID.InfoTextColor: return SystemColors.InfoTextColor;
					case SystemResourceKeyID.MenuColor: return SystemColors.MenuColor;
					case SystemResourceKeyID.MenuBarColor: return SystemColors.MenuBarColor;
					case SystemResourceKeyID.MenuHighlightColor: return SystemColors.MenuHighlightColor;
					case SystemResourceKeyID.MenuTextColor: return SystemColors.MenuTextColor;
					case SystemResourceKeyID.ScrollBarColor: return SystemColors.ScrollBarColor;
					case SystemResourceKeyID.WindowColor: return SystemColors.WindowColor;
					case SystemResourceKeyID.WindowFrameColor: return SystemColors.WindowFrameColor;
					case SystemResourceKeyID.WindowTextColor: return SystemColors.WindowTextColor;
	
					// Brushes
					case SystemResourceKeyID.ActiveBorderBrush: return SystemColors.ActiveBorderBrush;
					case SystemResourceKeyID.ActiveCaptionBrush: return SystemColors.ActiveCaptionBrush;
					case SystemResourceKeyID.ActiveCaptionTextBrush: return SystemColors.ActiveCaptionTextBrush;
					case SystemResourceKeyID.AppWorkspaceBrush: return SystemColors.AppWorkspaceBrush;
					case SystemResourceKeyID.ControlBrush: return SystemColors.ControlBrush;
					case SystemResourceKeyID.ControlDarkBrush: return SystemColors.ControlDarkBrush;
					case SystemResourceKeyID.ControlDarkDarkBrush: return SystemColors.ControlDarkDarkBrush;
					case SystemResourceKeyID.ControlLightBrush: return SystemColors.ControlLightBrush;
					case SystemResourceKeyID.ControlLightLightBrush: return SystemColors.ControlLightLightBrush;
					case SystemResourceKeyID.ControlTextBrush: return SystemColors.ControlTextBrush;
					case SystemResourceKeyID.DesktopBrush: return SystemColors.DesktopBrush;
					case SystemResourceKeyID.GradientActiveCaptionBrush: return SystemColors.GradientActiveCaptionBrush;
					case SystemResourceKeyID.GradientInactiveCaptionBrush: return SystemColors.GradientInactiveCaptionBrush;
					case SystemResourceKeyID.GrayTextBrush: return SystemColors.GrayTextBrush;
					case SystemResourceKeyID.HighlightBrush: return SystemColors.HighlightBrush;
					case SystemResourceKeyID.HighlightTextBrush: return SystemColors.HighlightTextBrush;
					case SystemResourceKeyID.HotTrackBrush: return SystemColors.HotTrackBrush;
					case SystemResourceKeyID.InactiveBorderBrush: return SystemColors.InactiveBorderBrush;
					case SystemResourceKeyID.InactiveCaptionBrush: return SystemColors.InactiveCaptionBrush;
					case SystemResourceKeyID.InactiveCaptionTextBrush: return SystemColors.InactiveCaptionTextBrush;
					case SystemResourceKeyID.InfoBrush: return SystemColors.InfoBrush;
					case SystemResourceKeyID.InfoTextBrush: return SystemColors.InfoTextBrush;
					case SystemResourceKeyID.MenuBrush: return SystemColors.MenuBrush;
					case SystemResourceKeyID.MenuBarBrush: return SystemColors.MenuBarBrush;
					case SystemResourceKeyID.MenuHighlightBrush: return SystemColors.MenuHighlightBrush;
					case SystemResourceKeyID.MenuTextBrush: return SystemColors.MenuTextBrush;
					case SystemResourceKeyID.ScrollBarBrush: return SystemColors.ScrollBarBrush;
					case SystemResourceKeyID.WindowBrush: return SystemColors.WindowBrush;
					case SystemResourceKeyID.WindowFrameBrush: return SystemColors.WindowFrameBrush;
					case SystemResourceKeyID.WindowTextBrush: return SystemColors.WindowTextBrush;
					#endregion
					default: break;
					} /* Switch on SKey to reference appropriate system resource */

				return null;
				} /* Resource */
			} /* Resource */

		/// <summary>
		/// The only state: it picks which SystemColors member Resource returns.
		/// </summary>
		private SystemResourceKeyID _id;
		} /* SystemResourceKey */


	/// <summary>
	/// A system resource key which is tied to a specific theme.
	/// </summary>
	internal class SystemThemeKey : ResourceKey {
		internal SystemThemeKey (SystemResourceKeyID id) {
			_id = id;

			return;
			}

		/// <summary>
		/// Exposes the ID that equality, hashing and ToString are all based on.
		/// </summary>
		internal SystemResourceKeyID InternalKey {
			get {
				return _id;
				}
			}

		public override Assembly Assembly {
			get {
				// Resolved on first use and cached in a static field, so every SystemThemeKey
				// reports the same assembly.
				if (_presentationFrameworkAssembly == null) { _presentationFrameworkAssembly = Assembly.GetExecutingAssembly (); }

				return _presentationFrameworkAssembly;
				}
			}

		public override bool Equals (object other) {
			SystemThemeKey key = other as SystemThemeKey;

			// Equality depends on the ID alone; any object that is not a SystemThemeKey, including
			// a SystemResourceKey with the same ID, compares unequal because the 'as' cast yields
			// null.
			if (key != null) return key._id == _id;

			return false;
			}

		public override int GetHashCode () {
			// The enum's integer value serves as the hash, which agrees with Equals: keys with
			// equal IDs get equal hashes.
			return (int)_id;
			}

		public override string ToString () {
			return _id.ToString ();
			}

		private SystemResourceKeyID _id;
		/// <summary>
		/// Static, so the cached assembly is shared across all theme key instances.
		/// </summary>
		private static Assembly _presentationFrameworkAssembly;
		} /* SystemThemeKey */
	} /* System.Windows */
