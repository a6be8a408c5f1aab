/*
 * Marker attribute for classes, not inherited and allowed at most once per class.
 */
using System;
using Microsoft.AspNetCore.Components;

namespace SeldeLia.DevKit.Web.Blazor.Server.Attributes;

[AttributeUsage(AttributeTargets.Class, Inherited = false, AllowMultiple = false)]
public sealed class ReplaceBaseComponentAttribute : Attribute;
