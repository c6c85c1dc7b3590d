using System;
using System.Windows;
using System.Windows.Media.Animation;
using MS.Internal;
using System.Security;
using System.Security.Permissions;

namespace System.Windows.Media.Animation
{
    /// <summary>
    /// This enum describes how an applied animation is composed with a result animations already
    /// applied to the animatable.
    /// </summary>
    /// <ExternalAPI/>
    public enum HandoffBehavior
    {        
        /// <summary>
        ///   Tells the animatable to begin the animation by snapshotting the value at the time
        ///  ApplyAnimationClock is called and then animate from the snapshotted value.
        ///  </summary>
        SnapshotAndReplace = 0,

        /// <summary>
        /// Tells the animatable to begin the animation and take the other animations it
        /// over until it resumes
        /// </summary>
        /// <remarks>
        /// An animation is said to be overridden when one of two things takes place.
        /// New animations applied using Compose have overridden all animations of a lower
        /// HandoffBehavior on an animatable.
        ///
        /// If another animation declares Stop, both of these animations will
        /// no longer be overridden and resume animating the animatable.
        /// </remarks>
        Compose = 1,
    }

    /// <summary>
    /// The interface that allows an object to be animated.
    /// </summary>
    public interface IAnimatable
    {
        /// <summary>
        /// This method will apply an animation and animate the object it is applied to.
        /// </summary>
        /// <param name="dp">The target DependencyProperty.</param>
        /// <param name="clock">The clock for the animation being applied.</param>
        void ApplyAnimationClock(DependencyProperty dp, Media.Animation.AnimationClock clock);


        /// <summary>
        /// This method will apply an animation and animate the object it is applied to.
        /// </summary>
        /// <param name="dp">The target DependencyProperty.</param>
        /// <param name="clock">The clock for the animation being applied.</param>
        /// <param name="handoffBehavior">The HandoffBehavior for handling other animations that may
        /// already be applied to the IAnimatable.</param>
        void ApplyAnimationClock(DependencyProperty dp, Media.Animation.AnimationClock clock, HandoffBehavior handoffBehavior);


        /// <summary>
        /// This method apply an animatation and animate the object it its applied to.
        /// </summary>
        /// <param name="dp">The target DependencyProperty.</param>
        /// <param name="animation">The animation to apply.</param>
        void BeginAnimation(System.Windows.DependencyProperty dp, System.Windows.Media.Animation.AnimationTimeline animation);


        /// <summary>
        /// This method apply an animatation and animate the object it its applied to.
        /// </summary>
        /// <param name="dp">The target DependencyProperty.</param>
        /// <param name="animation">The animation to apply.</param>
        /// <param name="handoffBehavior">The HandoffBehavior for handling other animations that may
        /// already be applied to the IAnimatable.</param>
        void BeginAnimation(System.Windows.DependencyProperty dp, System.Windows.Media.Animation.AnimationTimeline animation, HandoffBehavior handoffBehavior);


        /// <summary>
        /// Allows an IAnimatable to return the complete set of animations applied to it.
        /// </summary>
        bool HasAnimatedProperties { get; }

        /// <summary>
        /// Gets the fixed value of the target DependencyProperty that would have been used when there is no animations
        /// specified for the dependency property.
        /// Returns the value of property as it was before it was animated.
        /// </summary>
        /// <param name="dp">The target DependencyProperty.</param>
        /// <returns>The fixed value of the target DependencyProperty. The object must be freezable.</returns>
        Object GetAnimationBaseValue(DependencyProperty dp);
    }
}
