/*
 * Declares three empty marker attributes that can be placed only on methods; they carry no data,
 * so only their presence on a method matters.
 */
using System;

namespace Agilent.Infiniium.AppFW.Remote.Advanced
{
    [AttributeUsage(AttributeTargets.Method)]
    public sealed class UtilityFactoryMethodAttribute : Attribute
    {
    }
    [AttributeUsage(AttributeTargets.Method)]
    public sealed class ActivatorMethodAttribute : Attribute
    {
    }
    [AttributeUsage(AttributeTargets.Method)]
    public sealed class EventSinkFactoryMethodAttribute : Attribute
    {
    }
}
