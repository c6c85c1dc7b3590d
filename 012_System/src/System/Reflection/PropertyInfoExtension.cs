using System.Windows;
using Xrw;
using X11;

namespace System.Reflection
{
    /// <summary>
    /// Represents a class that wraps a <see cref="System.Reflection.PropertyInfo"/> class.
    /// </summary>
    public static class PropertyInfoExtension
    {
        /// <summary>
        /// Tries to get the value out of the specified property info.
        /// </summary>
        /// <param name="classTypeAndPropertyName">
        /// The full class name or the last part of the full class name, the property name.
        /// Where the parts are separated with full stop (.) character.
        /// </param>
        /// <param name="result">
        /// Returns the value of the specified property of the specified class.
        /// </param>
        /// <returns>
        /// Returns true if the value has been determined; false if <paramref name="classTypeAndPropertyName"/> is null or empty.
        /// </returns>
        /// <exception cref="System.ArgumentException">
        /// If <paramref name="classTypeAndPropertyName"/> hasn't the syntax [&lt;namespace&gt;.]&lt;class name&gt;.&lt;property name&gt; -or-
        ///    if <paramref name="classTypeAndPropertyName"/> refers to a class not known to this assembly -or-
        ///    if <paramref name="classTypeAndPropertyName"/> refers to a class that doesn't have the specified property.
        /// </exception>
        public static bool TryGetValue(string classTypeAndPropertyName, ref object result)
        {
            if (string.IsNullOrEmpty(classTypeAndPropertyName))
            {
                return false;
            }
            // The split uses the last full stop, so "System.Windows.SystemColors.WindowBrush"
            // gives class "System.Windows.SystemColors" and property "WindowBrush"; a leading or
            // trailing full stop fails the check below.
            int indexOfLastFullStop = classTypeAndPropertyName.LastIndexOf(".");
            string[] classAndPropertyAsArr = new string[2];
            if (indexOfLastFullStop > 0 &&
                indexOfLastFullStop < (classTypeAndPropertyName.Length - 1))
            {
                classAndPropertyAsArr[0] = classTypeAndPropertyName.Substring(0, indexOfLastFullStop).Trim();
                classAndPropertyAsArr[1] = classTypeAndPropertyName.Substring(indexOfLastFullStop + 1).Trim();
            }
            else
            {
                throw new ArgumentException("The parameter must have the syntax [<namespace>.]<class name>.<property name>.", "classTypeAndPropertyName");
            }
            // Type.GetType only resolves names in this assembly or mscorlib, so short class names
            // and types from other assemblies fall through to the search branch.
            Type classType = Type.GetType(classAndPropertyAsArr[0]);
            if (null == classType)
            {
                // Not found, search each type
                if (TryGetValueBySearch(classAndPropertyAsArr[0], classAndPropertyAsArr[1], ref result))
                {
                    return true;
                }
                else
                {
                    SimpleLog.LogLine(System.Diagnostics.TraceEventType.Error,
                        typeof(PropertyInfoExtension).Name + "::Value () " +
                        "Unable to determine the type of the class from '" + classTypeAndPropertyName + "', " +
                        "that must have the syntax [<namespace>.]<class name>.<property name>.");
                    SimpleLog.LogLine(System.Diagnostics.TraceEventType.Error,
                        typeof(PropertyInfoExtension).Name + "::Value () " +
                        "Class '" + classAndPropertyAsArr[0] + "' is not part of assembly '" + System.Reflection.Assembly.GetExecutingAssembly().GetName() + "'.");
                    // Only the names of the searched assemblies are logged here, so the log shows
                    // where the search looked before the exception is thrown.
                    foreach (System.Reflection.AssemblyName assemblyName in System.Reflection.Assembly.GetExecutingAssembly().GetReferencedAssemblies())
                    {
                        SimpleLog.LogLine(System.Diagnostics.TraceEventType.Error,
                            typeof(PropertyInfoExtension).Name + "::Value () " +
                            "Class '" + classAndPropertyAsArr[0] + "' is not part of assembly '" + assemblyName + "'.");
                    }
                    throw new ArgumentException("Unable to determine the type of the class from parameter, " +
                        "that must have the syntax [<namespace>.]<class name>.<property name>.", "classTypeAndPropertyName");
                }
            }
            else
            {
                // GetProperty with no binding flags finds public instance or static properties,
                // but GetValue(null, null) below only works for static ones.
                PropertyInfo propInfo = classType.GetProperty(classAndPropertyAsArr[1]);
                if (null == propInfo)
                {
                    throw new ArgumentException("Unable to determine the property info of the property from parameter, " +
                        "that must have the syntax [<namespace>.]<class name>.<property name>.", "classTypeAndPropertyName");
                }
                // The null target means the property must be static; an instance property found
                // above throws here.
                result = propInfo.GetValue(null, null);
                return true;
            }
        }

        /// <summary>
        /// Tries to get the value out of the specified property info.
        /// </summary>
        /// <param name="className">
        /// The full class name or the last part of the full class name.
        /// Where the parts are separated with full stop (.) character.
        /// </param>
        /// <param name="propertyName">
        /// The name of the property to search for.
        /// </param>
        /// <param name="result">
        /// Returns the value of the specified property of the specified class.
        /// </param>
        /// <returns>
        /// Returns true if the class and its readable property have been found; false otherwise.
        /// </returns>
        /// <exception cref="System.ArgumentNullException">
        /// If <paramref name="className"/> is null or empty -or-
        ///    if <paramref name="propertyName"/> is null or empty.
        /// </exception>
        public static bool TryGetValueBySearch(string className, string propertyName, ref object result)
        {
            if (string.IsNullOrEmpty(className))
            {
                throw new ArgumentNullException("className");
            }
            if (string.IsNullOrEmpty(propertyName))
            {
                throw new ArgumentNullException("propertyName");
            }
            // Search through the currently executing assembly
            if (TryGetValueBySearch(System.Reflection.Assembly.GetExecutingAssembly(), className, propertyName, ref result))
            {
                return true;
            }
            else
            {
                // Search through the referenced assemblies of the currently executing assembly
                foreach (System.Reflection.AssemblyName refferredAssemblyName in System.Reflection.Assembly.GetExecutingAssembly().GetReferencedAssemblies())
                {
                    // Each referenced assembly is loaded by its full display name; a load failure
                    // propagates as an exception instead of returning false.
                    System.Reflection.Assembly assembly = System.Reflection.Assembly.Load(refferredAssemblyName.ToString());
                    if (TryGetValueBySearch(assembly, className, propertyName, ref result))
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// Tries to get the value out of the specified property info.
        /// </summary>
        /// <param name="assembly">
        /// The assembly that should be examined for the existente of the specified class.
        /// </param>
        /// <param name="className">
        /// The full class name or the last part of the full class name.
        /// Where the parts are separated with full stop (.) character.
        /// </param>
        /// <param name="propertyName">
        /// The name of the property to search for.
        /// </param>
        /// <param name="result">
        /// Returns the value of the specified property of the specified class.
        /// </param>
        /// <returns>
        /// Returns true if the class and its readable property have been found; false otherwise.
        /// </returns>
        /// <exception cref="System.ArgumentNullException">
        /// If <paramref name="assembly"/> is null -or-
        ///    if <paramref name="className"/> is null or empty -or-
        ///    if <paramref name="propertyName"/> is null or empty.
        /// </exception>
        public static bool TryGetValueBySearch(System.Reflection.Assembly assembly, string className, string propertyName, ref object result)
        {
            if (null == assembly)
            {
                throw new ArgumentNullException("assembly");
            }
            if (string.IsNullOrEmpty(className))
            {
                throw new ArgumentNullException("className");
            }
            if (string.IsNullOrEmpty(propertyName))
            {
                throw new ArgumentNullException("propertyName");
            }
            // GetTypes may throw for assemblies whose types cannot all be loaded; the first type
            // that matches by full or short name and has a readable property ends the search.
            foreach (Type t in assembly.GetTypes())
            {
                string fullName = t.FullName;
                string[] fullNameAsArr = fullName.Split('.');
                string lastNameOfFullName = fullNameAsArr.Length > 0 ? fullNameAsArr[fullNameAsArr.Length - 1] : "";
                // A short name match compares only the part after the last full stop, so nested
                // types whose FullName contains '+' match only by full name.
                if ((!string.IsNullOrEmpty(fullName) && fullName.Equals(className)) ||
                    (!string.IsNullOrEmpty(lastNameOfFullName) && lastNameOfFullName.Equals(className)))
                {
                    foreach (PropertyInfo propInfo in t.GetProperties())
                    {
                        if (propInfo.Name.Equals(propertyName) &&
                            propInfo.CanRead)
                        {
                            result = propInfo.GetValue(null, null);
                            return true;
                        }
                    }
                }
            }
            return false;
        }
    }
}
