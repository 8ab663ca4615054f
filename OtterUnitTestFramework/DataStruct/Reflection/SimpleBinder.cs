using System;
using System.Globalization;
using System.Reflection;

namespace OtterUnitTestFramework.DataStruct.Reflection
{
    /// <summary>
    /// A simple binder for reflection handling.
    /// </summary>
    internal class SimpleBinder : Binder
    {
        /// <summary>
        /// When overridden in a derived class, selects a method from the given array of methods, performing a type conversion from the actual argument types to the formal argument types.
        /// </summary>
        /// <param name="bindingAttr">One of the BindingFlags values, possibly combined with BindingFlags.IgnoreCase.</param>
        /// <param name="match">An array of Type objects representing the number, order, and type of the parameters for the method to get.-or-
        /// An empty array  of Type objects, such as the one supplied by the EmptyTypes field, to get a method that takes no parameters.</param>
        /// <param name="args">An array of type Object containing the arguments.</param>
        /// <param name="modifiers">An array of type ParameterModifier equal in length to args.</param>
        /// <param name="culture">An instance of CultureInfo used to govern the coercion.</param>
        /// <param name="names">The names of the parameters in match for a named method that has named parameters. For example, if a method is defined by Meth1, whose signature takes the named parameters myString and secondString, then names would contain the array {"myString", "secondString"}.</param>
        /// <param name="state">On return, contains an object used to keep track of the bind operation, if necessary. If a field is returned, state must not be null. If a field is returned, state can be used by the implementation in ReorderArgumentArray.</param>
        /// <returns>When overridden in a derived class, a method that matches the parameter types and is compatible with all the other parameters.</returns>
        public override MethodBase BindToMethod(BindingFlags bindingAttr, MethodBase[] match, ref object[] args,
                                            ParameterModifier[] modifiers, CultureInfo culture, string[] names, out object state)
        {
            // Only match is checked; a null args array fails later inside ParametersMatch.
            if (match == null)
                throw new ArgumentNullException("match");

            // Default approach: Simply match the first method that has the same number of parameters, and on which the parameter types match
            // up exactly with the supplied arguments
            // If we don't find anything, just return null.
            state = null;
            // The first method whose parameter types equal the runtime argument types exactly
            // wins; no widening, base types or interfaces are considered, so order in match
            // decides between overloads.
            foreach (MethodBase methodBase in match)
            {
                ParameterInfo[] parms = methodBase.GetParameters();
                // A null argument matches any parameter that is not a value type.
                if (!ParametersMatch(parms, args)) continue;
                // This is the very first method that matches, so return it!
                return methodBase;
            }
            // Null tells the reflection caller that no overload fits.
            return null;
        }

        /// <summary>
        /// When overridden in a derived class, selects a field from the given set of fields, based on the specified binding attributes.
        /// </summary>
        /// <param name="bindingAttr">One of the BindingFlags values, possibly combined with BindingFlags.IgnoreCase.</param>
        /// <param name="match">An array of type FieldInfo that identifies the fields to choose from. Typically, this will be an array of those fields that already matched at least the name criterion.</param>
        /// <param name="value">Object that represents the value that what is searched for. The members of match are searched to find any field whose type matches value.</param>
        /// <param name="culture">An instance of CultureInfo used to govern the coercion.</param>
        /// <returns>When overridden in a derived class, returns a field from match that is identified by value.</returns>
        public override FieldInfo BindToField(BindingFlags bindingAttr, FieldInfo[] match, object value, CultureInfo culture)
        {
            if (match == null)
                throw new ArgumentNullException("match");
            // Default approach: Simply match the first field with a compatible value
            // If no match is found, just return null
            foreach (FieldInfo field in match)
            {
                // Exact type equality only: a string value never matches an object field. A null
                // value matches the first field that is not a value type.
                if (value == null ? !field.FieldType.IsValueType : field.FieldType == value.GetType()) return field;
            }
            return null;
        }

        /// <summary>
        /// When overridden in a derived class, selects the method to be called from the given array of methods.
        /// </summary>
        /// <param name="bindingAttr">One of the BindingFlags values, possibly combined with BindingFlags.IgnoreCase.</param>
        /// <param name="match">An array of Type objects representing the number, order, and type of the parameters for the method to get.-or-
        /// An empty array  of Type objects, such as the one supplied by the EmptyTypes field, to get a method that takes no parameters.</param>
        /// <param name="types">An array of the parameter types to choose between in match.The order of types determines the order of parameters returned in match.</param>
        /// <param name="modifiers">An array  of ParameterModifier objects representing the attributes associated with the corresponding element in the args array. A parameter's associated attributes are stored in the member Attributes of the ParameterInfo class. Attributes represents an attribute such as ByRef or In (out in Visual Basic).</param>
        /// <returns>When overridden in a derived class, a Type object that represents the given method.</returns>
        public override MethodBase SelectMethod(BindingFlags bindingAttr, MethodBase[] match, Type[] types, ParameterModifier[] modifiers)
        {
            if (match == null)
                throw new ArgumentNullException("match");
            // Default behavior: Simply look for the first method that has the same number of parameters, and
            // on which the parameters are exactly identical to the supplied Types.
            // IF no match is found, then return back null.
            foreach (MethodBase methodBase in match)
            {
                ParameterInfo[] parms = methodBase.GetParameters();
                // Parameter types must equal the requested types exactly and in order; an empty
                // types array matches a parameterless method.
                if (!ParametersMatch(parms, types)) continue;
                // The methods match!
                return methodBase;
            }
            return null;
        }

        /// <summary>
        /// When overridden in a derived class, selects the property to be invoked from a set of properties.
        /// </summary>
        /// <param name="bindingAttr">One of the BindingFlags values, possibly combined with BindingFlags.IgnoreCase.</param>
        /// <param name="match">An array of Type objects representing parameter types one of which is the type the property being sought. Typically, this will be an array of those properties that already matched at least the name criterion.</param>
        /// <param name="returnType">The type of data return by the properties</param>
        /// <param name="indexes">An array of type Type that identifies the property indexes to choose from. Typically, this will be an array of those properties that already match at least the name and type criteria.</param>
        /// <param name="modifiers">An array  of ParameterModifier objects representing the attributes associated with the corresponding element in the indexes array. A parameter's associated attributes are stored in the member Attributes of the ParameterInfo class. Attributes represents an attribute such as  ByRef or In (out in Visual Basic).</param>
        /// <returns>When overridden in a derived class, the Type object which represents the given property.</returns>
        public override PropertyInfo SelectProperty(BindingFlags bindingAttr, PropertyInfo[] match, Type returnType, Type[] indexes, ParameterModifier[] modifiers)
        {
            if (match == null)
                throw new ArgumentNullException("match");
            // Default behavior: Match the first instance that has a return value of the proper type
            // and maches up with the parameters given
            foreach (PropertyInfo prop in match)
            {
                // Both the property type and every index parameter type must match exactly; a
                // plain property needs an empty indexes array.
                if (prop.PropertyType == returnType && ParametersMatch(prop.GetIndexParameters(), indexes))
                    return prop;
            }
            return null;
        }

        /// <summary>
        /// When overridden in a derived class, converts an object to the type of a given System.Type.
        /// </summary>
        /// <param name="value">The Object to convert to a new type.</param>
        /// <param name="myChangeType">The System.Type of the object after the conversion.</param>
        /// <param name="culture">The CultureInfo object to use to govern the conversion.</param>
        /// <returns>A new object representing the converted value.</returns>
        public override object ChangeType(object value, Type myChangeType, CultureInfo culture)
        {
            try
            {
                //Try to convert the type value
                // Convert.ChangeType ignores the culture argument here, so the current culture
                // governs the conversion.
                return Convert.ChangeType(value, myChangeType);
            }
            catch (InvalidCastException)
            {
                //If we can't convert the type, return to null
                return null;
            }
        }

        /// <summary>
        /// When overridden in a derived class, reorders the argument array that was provided by the caller into the order expected by the method or property.
        /// </summary>
        /// <param name="args">An array of arguments that is to be reordered.</param>
        /// <param name="state">An object that contains state initialized in BindToMethod.</param>
        public override void ReorderArgumentArray(ref object[] args, object state)
        {
        }

        /// <summary>
        /// A helper function to check whether the passed-in set of arguments match
        /// up with the passed-in set of parameters
        /// </summary>
        /// <param name="parameters">A list of parameters.</param>
        /// <param name="args">A list of objects</param>
        /// <returns>True if the parameters and the objects match up.</returns>
        private bool ParametersMatch(ParameterInfo[] parameters, object[] args)
        {
            // Differing counts fail before the loop, so the loop never indexes past either array.
            if (parameters.Length != args.Length) return false;
            for (int i = 0; i < parameters.Length; i++)
            {
                // Compares runtime types for equality, so a derived argument never matches a base
                // parameter. A null argument has no runtime type and fits any reference type.
                if (args[i] == null ? parameters[i].ParameterType.IsValueType : parameters[i].ParameterType != args[i].GetType()) return false;
            }
            return true;
        }

        /// <summary>
        /// A helper function to check whether the passed-in set of parameters match up with the types
        /// parameters given.
        /// </summary>
        /// <param name="parameters">A list of parameters.</param>
        /// <param name="types">A list of types.</param>
        /// <returns>True if the parameters and the objects match up.</returns>
        private bool ParametersMatch(ParameterInfo[] parameters, Type[] types)
        {
            // Same count rule as the object overload, applied to declared types.
            if (parameters.Length != types.Length) return false;
            for (int i = 0; i < parameters.Length; i++)
            {
                if (parameters[i].ParameterType != types[i]) return false;
            }
            return true;
        }
    }
}
