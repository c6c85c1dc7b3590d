using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;

using X11;

namespace System.Windows
{
   /// <summary>
   /// Implements the immutable identifier for a dependency property.
   /// </summary>
   public sealed class DependencyProperty
   {
      #region public fields

      /// <summary>
      /// The unset value for a dependency property.
      /// </summary>
      public static object UnsetValue = "@System.Windows.DependencyProperty.UnsetValue@";

      #endregion

      #region Public Classes

      /// <summary>
      /// Gets the name of the property.
      /// </summary>
      public string Name
      {
         get
         {
            return _name;
         }
      }

      /// <summary>
      /// Gets the type of the class that the property is registered on.
      /// </summary>
      public Type OwnerType
      {
         get
         {
            return _ownerType;
         }
      }

      /// <summary>
      /// Gets the type of the property.
      /// </summary>
      public Type PropertyType
      {
         get
         {
            return _propertyType;
         }
      }

      /// <summary>
      /// Gets the property metadata for the DependencyProperty when it is not overridden for a specific type.
      /// </summary>
      public PropertyMetadata DefaultMetadata
      {
         get
         {
            return _typeMetadata;
         }
      }

      public bool ReadOnly
      {
         get
         {
            // Read-only is defined as having a key, which only RegisterReadOnly assigns.
            return _readOnlyKey != null;
         }
      }
      #endregion

      #region Public Static Methods

      /// <summary>
      /// Returns a registered dependency property, by a property-name and ownertype.
      /// </summary>
      public static DependencyProperty FromName(string name, Type ownerType)
      {
         if (ownerType == null)
         {
            throw new ArgumentNullException("ownerType");
         }

         if (string.IsNullOrEmpty(name))
         {
            // An empty name also throws ArgumentNullException here.
            throw new ArgumentNullException("name");
         }

         OwnertypeDepPropDictionary odpd = null;

         return FromName(name, ownerType, ref odpd);
      }

      private static DependencyProperty FromName(string name, Type ownerType, ref OwnertypeDepPropDictionary odpd)
      {
         if (ownerType == null)
         {
            throw new ArgumentNullException("ownerType");
         }

         Type type = ownerType;
         OwnertypeDepPropDictionary nameTypeDic = null;

         DependencyProperty dp = null;
         // This is always reset, so the caller only sees the dictionary registered exactly for
         // ownerType and never one from a base type.
         odpd = null;

         lock (Synchronized)
         {
            // Get the dictionary containing all dependencies of the type
            if (_typeProperties.ContainsKey(ownerType))
            {
               odpd = _typeProperties[type];
            }

            // search the dictionary containing the dependency-name to dependency-objekt mapping
            if (!String.IsNullOrEmpty(name))
            {
               // Searches ownerType first and then each base type, so a property registered on a
               // base type is found for derived types.
               while ((dp == null) && (type != null))
               {
                  if (_typeProperties.ContainsKey(type))
                  {
                     nameTypeDic = _typeProperties[type];
                     if (nameTypeDic.ContainsKey(name))
                     {
                        dp = nameTypeDic[name];
                     }
                  }

                  type = type.BaseType;
               }
            }
         }

         return dp;
      }

      /// <summary>
      /// Adds another type as owner of this dependency property, optionally overriding its metadata for that type.
      /// </summary>
      public DependencyProperty AddOwner(Type ownerType, PropertyMetadata typeMetadata)
      {
         if (ownerType == null)
         {
            throw new ArgumentNullException("ownerType");
         }

         OwnertypeDepPropDictionary nameTypeDic = null;

         // Return already registered DependencyProperty
         DependencyProperty dp = FromName(Name, ownerType, ref nameTypeDic);
         // Duplicate registration is not an error; the property that already exists, which may
         // belong to a base type, is returned.
         if (dp != null)
         {
            SimpleLog.LogLine(TraceEventType.Information, GetType().Name + "::AddOwner (): Dependency property '" + Name + "' already registered for type '" + ownerType.Name + "'.");
            return dp;
         }

         if (typeMetadata != null)
         {
            OverrideMetadata(ownerType, typeMetadata);
         }

         lock (Synchronized)
         {
            // If the type already has a dictionary (looked up again, as another thread may have
            // created it meanwhile), only the DependencyProperty is added to it
            if (nameTypeDic != null || _typeProperties.TryGetValue(ownerType, out nameTypeDic))
            {
               nameTypeDic.Add(Name, this);
            }
            // Otherwise a dictionary is created and all infos are stored
            else
            {
               nameTypeDic = new OwnertypeDepPropDictionary();
               _typeProperties.Add(ownerType, nameTypeDic);
               nameTypeDic.Add(Name, this);
            }
         }

         return this;
      }

      /// <summary>
      /// Registers a dependency property with the specified property name, property type, and owner type.
      /// </summary>
      public static DependencyProperty Register(string name, Type propertyType, Type ownerType)
      {
         // UnsetValue is swapped for the type default inside the full overload.
         PropertyMetadata defaultMetadata = new PropertyMetadata(UnsetValue, null, null);
         return Register(name, propertyType, ownerType, defaultMetadata, (ValidateValueCallback)null);
      }

      /// <summary>
      /// Registers a dependency property with the specified property name, property type, owner type, and property metadata.
      /// </summary>
      public static DependencyProperty Register(string name, Type propertyType, Type ownerType, PropertyMetadata typeMetadata)
      {
         return Register(name, propertyType, ownerType, typeMetadata, null);
      }

      /// <summary>
      /// Registers a dependency property with the specified property name, property type, owner type, property metadata, and value validation callback.
      /// </summary>
      public static DependencyProperty Register(string name, Type propertyType, Type ownerType, PropertyMetadata typeMetadata, ValidateValueCallback validateValueCallback)
      {
         if (string.IsNullOrEmpty(name))
         {
            throw new ArgumentNullException("name");
         }

         if (propertyType == null)
         {
            throw new ArgumentNullException("propertyType");
         }

         if (ownerType == null)
         {
            throw new ArgumentNullException("ownerType");
         }

         if (typeMetadata == null)
         {
            throw new ArgumentNullException("typeMetadata");
         }

         OwnertypeDepPropDictionary nameTypeDic = null;

         // Return already registered DependencyProperty
         DependencyProperty dp = FromName(name, ownerType, ref nameTypeDic);
         if (dp != null)
         {
            SimpleLog.LogLine(TraceEventType.Information, typeof(DependencyProperty).Name + "::Register (): Dependency property '" + name + "' already registered for type '" + ownerType.Name + "'.");
            return dp;
         }

         // Save default value inside metadata
         if (typeMetadata.DefaultValue == UnsetValue)
         {
            if (propertyType.IsValueType)
            {
               // Value types default to their zero instance, for example 0 for int or false for
               // bool; reference types default to null.
               typeMetadata.DefaultValue = Activator.CreateInstance(propertyType);
            }
            else
            {
               typeMetadata.DefaultValue = null;
            }
         }

         // Create the new DependencyProperty instance
         DependencyProperty newProp = new DependencyProperty();
         newProp._name = name;
         newProp._propertyType = propertyType;
         newProp._ownerType = ownerType;
         newProp._typeMetadata = typeMetadata;

         lock (Synchronized)
         {
            // If the type already has a dictionary (looked up again, as another thread may have
            // created it meanwhile), only the DependencyProperty is added to it
            if (nameTypeDic != null || _typeProperties.TryGetValue(ownerType, out nameTypeDic))
            {
               nameTypeDic.Add(name, newProp);
            }
            // Otherwise a dictionary is created and all infos are stored
            else
            {
               nameTypeDic = new OwnertypeDepPropDictionary();
               _typeProperties.Add(ownerType, nameTypeDic);
               nameTypeDic.Add(name, newProp);
            }
         }

         return newProp;
      }

      /// <summary>
      /// Registers an attached property with the specified property name, property type, owner type and property metadata.
      /// </summary>
      public static DependencyProperty RegisterAttached(string name, Type propertyType, Type ownerType, PropertyMetadata typeMetadata)
      {
         return RegisterAttached(name, propertyType, ownerType, typeMetadata, null);
      }

      /// <summary>
      /// Registers an attached property with the specified property name, property type, owner type, property metadata, and value validation callback.
      /// </summary>
      public static DependencyProperty RegisterAttached(string name, Type propertyType, Type ownerType, PropertyMetadata typeMetadata, ValidateValueCallback validateValueCallback)
      {
         if (string.IsNullOrEmpty(name))
         {
            throw new ArgumentNullException("name");
         }

         if (propertyType == null)
         {
            throw new ArgumentNullException("propertyType");
         }

         if (ownerType == null)
         {
            throw new ArgumentNullException("ownerType");
         }

         if (typeMetadata == null)
         {
            throw new ArgumentNullException("typeMetadata");
         }
         OwnertypeDepPropDictionary nameTypeDic = null;

         // Return already registered DependencyProperty
         DependencyProperty dp = FromName(name, ownerType, ref nameTypeDic);
         // RegisterAttached repeats Register step for step, so a change made to one must also be
         // made to the other.
         if (dp != null)
         {
            SimpleLog.LogLine(TraceEventType.Information, typeof(DependencyProperty).Name + "::Register (): Dependency property '" + name + "' already registered for type '" + ownerType.Name + "'.");
            return dp;
         }

         // Save default value inside metadata
         if (typeMetadata.DefaultValue == UnsetValue)
         {
            if (propertyType.IsValueType)
            {
               typeMetadata.DefaultValue = Activator.CreateInstance(propertyType);
            }
            else
            {
               typeMetadata.DefaultValue = null;
            }
         }

         // Create the new DependencyProperty instance
         DependencyProperty newProp = new DependencyProperty();
         newProp._name = name;
         newProp._propertyType = propertyType;
         newProp._ownerType = ownerType;
         newProp._typeMetadata = typeMetadata;

         lock (Synchronized)
         {
            // If the type already has a dictionary (looked up again, as another thread may have
            // created it meanwhile), only the DependencyProperty is added to it
            if (nameTypeDic != null || _typeProperties.TryGetValue(ownerType, out nameTypeDic))
            {
               nameTypeDic.Add(name, newProp);
            }
            // Otherwise a dictionary is created and all infos are stored
            else
            {
               nameTypeDic = new OwnertypeDepPropDictionary();
               _typeProperties.Add(ownerType, nameTypeDic);
               nameTypeDic.Add(name, newProp);
            }
         }

         return newProp;
      }

      /// <summary>
      /// Registers a read-only dependency property using the provided name, type of the property, type of the owner, and metadata for the read-only dependency property.
      /// </summary>
      public static DependencyPropertyKey RegisterReadOnly(string name, Type propertyType, Type ownerType, PropertyMetadata typeMetadata)
      {
         if (string.IsNullOrEmpty(name))
         {
            throw new ArgumentNullException("name");
         }

         // This cannot be reached because IsNullOrEmpty above already rejects the empty string.
         if (name.Length == 0)
         {
            throw new ArgumentException("String empty: name.");
         }

         if (propertyType == null)
         {
            throw new ArgumentNullException("propertyType");
         }

         if (ownerType == null)
         {
            throw new ArgumentNullException("ownerType");
         }

         if (typeMetadata == null)
         {
            throw new ArgumentNullException("typeMetadata");
         }

         return RegisterReadOnly(name, propertyType, ownerType, typeMetadata, (ValidateValueCallback)null);
      }

      /// <summary>
      /// Registers a read-only dependency property using the provided name, type of the property, type of the owner, metadata for the read-only property, and value validation callback for the property value.
      /// </summary>
      public static DependencyPropertyKey RegisterReadOnly(string name, Type propertyType, Type ownerType, PropertyMetadata typeMetadata, ValidateValueCallback validateValueCallback)
      {
         if (name == null)
         {
            throw new ArgumentNullException("name");
         }

         if (name.Length == 0)
         {
            throw new ArgumentException("String empty: name.");
         }

         if (propertyType == null)
         {
            throw new ArgumentNullException("propertyType");
         }

         if (ownerType == null)
         {
            throw new ArgumentNullException("ownerType");
         }

         if (typeMetadata == null)
         {
            throw new ArgumentNullException("typeMetadata");
         }

         // The key starts empty and is tied to the property afterwards, because the property has
         // to exist before the key can point at it.
         DependencyPropertyKey key = new DependencyPropertyKey(null);
         // If the name is already registered, the existing property is returned and gets this new
         // key, which replaces any key it had before.
         DependencyProperty dp = DependencyProperty.Register(name, propertyType, ownerType, typeMetadata, validateValueCallback);
         dp._readOnlyKey = key;
         key.SetDependencyProperty(dp);

         return key;
      }

      #endregion

      /// <summary>
      /// Since overriding metadata potentially changes the value previously used by one or more
      /// instances of owner, an appropriate pattern for overriding metadata is to clear any
      /// local values in those DependencyObjects from which one is overriding.
      /// </summary>
      /// <param name="forType">
      /// The owner type for which to change metadata.
      /// </param>
      /// <param name="typeMetadata">
      /// New metadata.
      /// </param>
      public void OverrideMetadata(Type forType, PropertyMetadata typeMetadata)
      {
         if (forType == null)
         {
            throw new ArgumentNullException("forType");
         }

         if (typeMetadata == null)
         {
            throw new ArgumentNullException("typeMetadata");
         }

         // If there is no DefaultValue in the metadata source, take the one from the destination
         if (typeMetadata.DefaultValue == UnsetValue)
         {
            // This mutates the metadata object the caller passed in; sharing one instance across
            // properties lets values leak between them.
            if (_propertyType.IsValueType)
            {
               typeMetadata.DefaultValue = Activator.CreateInstance(_propertyType);
            }
            else
            {
               typeMetadata.DefaultValue = null;
            }
         }

         // If there is no CallBack in the metadata source, take the one from the destination
         if (typeMetadata.PropertyChangedCallback == null)
         {
            // Callbacks that are missing are inherited from the default metadata, not from a base
            // type's overridden metadata.
            typeMetadata.PropertyChangedCallback = _typeMetadata.PropertyChangedCallback;
         }

         // If there is no Coerce in the metadata source, take the one from the destination
         if (typeMetadata.CoerceValueCallback == null)
         {
            typeMetadata.CoerceValueCallback = _typeMetadata.CoerceValueCallback;
         }

         // Is this the first overridden metadata?
         if (_overriddenMetaData == null)
         {
            _overriddenMetaData = new OverriddenMetadataDictionary();
            _overriddenMetaData.Add(forType, typeMetadata);
         }
         else
         {
            if (_overriddenMetaData.ContainsKey(forType))
            {
               SimpleLog.LogLine(TraceEventType.Information, GetType().Name + "::OverrideMetadata (): Dependency property '" + _name + "' for type '" + forType + "' already registered.");
               // The first override for a type wins; later ones are ignored, but their metadata
               // has already been modified above.
               return;
            }
            else
            {
               _overriddenMetaData.Add(forType, typeMetadata);
            }
         }
      }

      /// <summary>
      /// Returns the PropertyMetadata for the DependencyProperty and specifies a type for which it is overridden.
      /// </summary>
      public PropertyMetadata OverriddenMetadata(Type forType)
      {
         if (forType == null)
         {
            return null;
         }

         if (_overriddenMetaData == null)
         {
            return null;
         }

         // Takes the nearest ancestor with an override, so a derived type inherits its base type's
         // override unless it has its own.
         for (Type type = forType; type != null; type = type.BaseType)
         {
            foreach (KeyValuePair<Type, PropertyMetadata> element in _overriddenMetaData)
            {
               if (type == element.Key)
               {
                  return element.Value;
               }
            }
         }

         return null;
      }

      /// <summary>
      /// Returns the property metadata for the DependencyProperty, for a specified type.
      /// </summary>
      public PropertyMetadata GetMetadata(Type forType)
      {
         // A null type also falls back to the default metadata.
         PropertyMetadata metadata = OverriddenMetadata(forType);
         if (metadata != null)
         {
            // OverriddenMetadata
            return metadata;
         }
         else
         {
            // DefaultMetadata
            return DefaultMetadata;
         }
      }

      #region Private fields

      private string _name;

      private Type _propertyType;

      private Type _ownerType;

      private PropertyMetadata _typeMetadata;

      private OverriddenMetadataDictionary _overriddenMetaData;

      private DependencyPropertyKey _readOnlyKey;

      private static GlobalDepPropDictionary _typeProperties = new GlobalDepPropDictionary();

      #endregion

      #region Private Methods

      private DependencyProperty()
      {
      }

      #endregion

      #region Private Classes

      private class GlobalDepPropDictionary : Dictionary<Type, OwnertypeDepPropDictionary>
      {
      }

      private class OwnertypeDepPropDictionary : Dictionary<string, DependencyProperty>
      {
      }

      private class OverriddenMetadataDictionary : Dictionary<Type, PropertyMetadata>
      {
      }

      internal static Object Synchronized = new object();

      #endregion

   }

   /// <summary>
   /// Returns the original DependencyProperty identifier of this key.
   /// </summary>
   public sealed class DependencyPropertyKey
   {
      internal DependencyPropertyKey(DependencyProperty dp)
      {
         _dp = dp;
      }

      /// <summary>
      /// This property provides access to the original DependencyProperty identifier of this key.
      /// </summary>
      public DependencyProperty DependencyProperty
      {
         get { return _dp; }
      }

      /// <summary>
      /// Overrides the metadata for the original DependencyProperty identifier of this key.
      /// </summary>
      public void OverrideMetadata(Type forType, PropertyMetadata typeMetadata)
      {
         if (_dp == null)
         {
            throw new InvalidOperationException();
         }

         _dp.OverrideMetadata(forType, typeMetadata);
      }

      internal void SetDependencyProperty(DependencyProperty dp)
      {
         // Meant to be set only once; in a release build a second call silently replaces the
         // property.
         Debug.Assert(_dp == null, "This should only be used when we need a placeholder and have a temporary value of null. It should not be used to change this property.");
         _dp = dp;
      }

      DependencyProperty _dp = null;
   }
}
