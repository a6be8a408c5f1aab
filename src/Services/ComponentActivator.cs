/*
 * Component activator that swaps a requested component type for a registered subclass before
 * creating it. The replacement map is static, so it is shared by every instance, and registrations
 * affect only components created after them. Types are registered either explicitly, where both
 * must be components and the override must derive from the original, or by scanning assemblies for
 * concrete classes marked ReplaceBaseComponentAttribute, using each class's direct base type as
 * the original. Layout lookup reads LayoutAttribute from the replacement type.
 */
using SeldeLia.DevKit.Web.Blazor.Server.Attributes;
using Microsoft.AspNetCore.Components;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;


namespace SeldeLia.DevKit.Web.Blazor.Server.Services;

internal class ComponentActivator : ICustomComponentActivator, IComponentActivator
{
    private static Dictionary<Type, Type> ReplaceTypes { get; set; } = [];

    public void RegisterOverride<TOriginal, TOverride>()
    {
        RegisterOverride(typeof(TOriginal), typeof(TOverride));
    }
    public void RegisterOverride(Type original, Type overrideType)
    {
        if (!typeof(IComponent).IsAssignableFrom(original) || !typeof(IComponent).IsAssignableFrom(overrideType))
        {
            throw new ArgumentException($"Both types ({overrideType.FullName} and {original.FullName}) must implement {nameof(IComponent)}.");
        }

        if (!original.IsAssignableFrom(overrideType))
        {
            throw new ArgumentException($"{overrideType.FullName} must inherit from {original.FullName}.");
        }

        // The indexer assignment means a later registration for the same original silently
        // replaces the earlier one.
        ReplaceTypes[original] = overrideType;
    }

    public void RegisterOverridesFromAssembly(params Type[] assemblyContaining)
    {
        IEnumerable<IEnumerable<Type>> OverrideTypes = assemblyContaining.Select(t =>
        {
            // Only the direct BaseType is taken as the original, so a marked class replaces its
            // immediate parent and no type further up the chain.
            return t.Assembly.GetTypes().Where(p => p.IsClass && !p.IsAbstract && p.GetCustomAttribute<ReplaceBaseComponentAttribute>() is not null);
        }).ToList();

        foreach (IEnumerable<Type> item in OverrideTypes)
        {
            foreach (Type type in item)
            {
                Type overridenType = type.BaseType;

                if (overridenType is null || !typeof(IComponent).IsAssignableFrom(overridenType))
                {
                    throw new InvalidOperationException($"Component {type.FullName} has [{nameof(ReplaceBaseComponentAttribute)}] but does not inherit a valid Blazor component. Please consider adding '@inherits YourBaseComponent' to the component");
                }
                RegisterOverride(overridenType, type);
            }
        }
    }


    public IComponent CreateInstance(Type componentType)
    {
        if (!typeof(IComponent).IsAssignableFrom(componentType))
        {
            throw new ArgumentException($"The type {componentType.FullName} does not implement {nameof(IComponent)}.", nameof(componentType));
        }
        // The lookup is a single step: if B replaces A and C replaces B, requesting A still yields
        // B.
        if (ReplaceTypes.TryGetValue(componentType, out Type resultType))
        {
            componentType = resultType;
        }
        // Activator.CreateInstance(Type) needs a public parameterless constructor on the resolved
        // type.
        return (IComponent)Activator.CreateInstance(componentType);
    }

    public Type GetOverrideType(Type originalType)
    {
        if (ReplaceTypes.TryGetValue(originalType, out Type resultType))
        {
            return resultType;
        }
        return originalType;
    }
    //for supporting layout
    public Type GetLayoutType(Type componentType)
    {
        // When no override is registered, GetOverrideType returns the type unchanged, so this
        // falls back to the requested component's own attribute; the method returns null when
        // there is no attribute.
        LayoutAttribute? layout = GetOverrideType(componentType).GetCustomAttribute<LayoutAttribute>();
        if (layout is not null)
        {
            return layout.LayoutType;
        }
        else
        {
            return null;
        }
    }
}
