/*
 * Declares lookups of a MethodInfo or PropertyInfo on a type by name.
 */
using System;
using System.Reflection;

namespace TalleVio.Interfacce
{
    public interface IReflectionHelper
    {
        MethodInfo GetMethodInfo(Type type, string methodName);
        PropertyInfo GetPropertyInfo(Type type, string propertyName);
    }
}
