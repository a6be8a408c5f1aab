/*
 * Base page model, guarded by the ModelStateValidating filter, whose helpers copy an operation
 * outcome into the ViewData keys IsSuccess, Message and Errors for views to read.
 */
using System.Collections.Generic;
using System.Text.Json;
using System.Text.Json.Serialization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.ModelBinding;
using Microsoft.AspNetCore.Mvc.RazorPages;
using SeldeLia.DevKit.Core.Helpers;
using SeldeLia.DevKit.Web.Filters;

namespace SeldeLia.DevKit.Web.Blazor.Server.Pages;

[ModelStateValidating]
public class BasePageModel : PageModel
{

    protected void ParseResultToViewData<T>(Result<T> result)
    {
        ViewData["IsSuccess"] = result.IsSuccess;
        ViewData["Message"] = result.Message;
        ViewData["Errors"] = result.Errors;
    }

    /// <summary>
    /// Flattens the error messages of every model-state entry into one list and marks the result
    /// failed; Message is left untouched here.
    /// </summary>
    protected void ParseModelStateErrorsToViewData(ModelStateDictionary modelState)
    {
        var errors = new List<string>();
        foreach (var key in modelState.Keys)
        {
            var modelStateVal = modelState[key];
            foreach (var error in modelStateVal.Errors)
            {
                errors.Add(error.ErrorMessage);
            }
        }
        ViewData["IsSuccess"] = false;
        ViewData["Errors"] = errors;
    }
}
