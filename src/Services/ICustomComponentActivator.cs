using System;
using System.Collections.Concurrent;
using System.Linq;
using Microsoft.AspNetCore.Components;

namespace SeldeLia.DevKit.Web.Blazor.Server.Services;

/// <summary>
/// Provides abstraction for a component with the ability to override instances or provide shared instances.
/// </summary>
public interface ICustomComponentActivator
{
    /// <summary>
    /// Registers a type override so that any componentType that is requested is instead overriden.
    /// </summary>
    /// <typeparam name="TOriginal">The type that should be activated instead.</typeparam>
    /// <typeparam name="TOverride">The type that should be activated.</typeparam>
    void RegisterOverride<TOriginal, TOverride>();

    /// <summary>
    /// Registers a type override so that any componentType that is requested is instead overriden.
    /// </summary>
    /// <param name="original">The type that should be activated instead.</param>
    /// <param name="overrideType">The type that should be activated.</param>
    void RegisterOverride(Type original, Type overrideType);

    /// <summary>
    /// Registeres overrides from an assembly.
    /// </summary>
    /// <param name="assemblyContaining">The assembly you want to scan.</param>
    void RegisterOverridesFromAssembly(params Type[] assemblyContaining);

    /// <summary>
    /// Creates an instance of a component, either from the override list or by activating the type.
    /// </summary>
    /// <param name="componentType">The required component type.</param>
    /// <returns>An instance of the requested component.</returns>
    IComponent CreateInstance(Type componentType);

    /// <summary>
    /// Gets the component override by a type, or itself if no overrides exist.
    /// </summary>
    /// <param name="originalType">The type you want the override for.</param>
    /// <returns>The matching override.</returns>
    Type GetOverrideType(Type originalType);

    /// <summary>
    /// Gets the layout type for a specific component type
    /// </summary>
    Type GetLayoutType(Type componentType);
}
