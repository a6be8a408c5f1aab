/*
 * Holds paging state for a list and works out which page numbers to show and the link for each
 * one. TotalPages, VisiblePages and the flags are recomputed on every read from CurrentPage,
 * TotalRecords, RecordsPerPage and MaxVisiblePages. GetPageUrl builds a query string from the page
 * number plus the public properties of RouteValues.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace SeldeLia.DevKit.Web.Blazor.Server.Helpers;

public class PaginationModel
{
    public string ActionUrl { get; set; }
    public int CurrentPage { get; set; }
    public long TotalRecords { get; set; }
    public object RouteValues { get; set; } = new { };
    public bool ShowInfoArea { get; set; } = true;
    public int RecordsPerPage { get; set; } = 10;
    /// <summary>
    /// Rounds up, so 25 records at 10 per page gives 3 pages, and 0 records gives 0.
    /// </summary>
    public int TotalPages => (int)Math.Ceiling(TotalRecords / (double)RecordsPerPage);
    public int MaxVisiblePages { get; set; } = 10;

    // Computed properties
    public IEnumerable<int> VisiblePages => GetVisiblePages();
    public bool ShowFirstPage => VisiblePages.FirstOrDefault() > 2;
    public bool ShowLastPage => VisiblePages.LastOrDefault() < TotalPages - 1;
    public bool FirstEllipsisNeeded => VisiblePages.FirstOrDefault() > 2;
    public bool LastEllipsisNeeded => VisiblePages.LastOrDefault() < TotalPages - 1;

    private IEnumerable<int> GetVisiblePages()
    {
        // Centres a window on CurrentPage. For example, with Max 10, page 7 of 20: half is 4,
        // giving 3..11. With page 2: the window starts as 1..6, then touches the first page and
        // stretches to 1..10.
        int halfVisible = (MaxVisiblePages - 1) / 2;
        int startPage = Math.Max(1, CurrentPage - halfVisible);
        int endPage = Math.Min(TotalPages, CurrentPage + halfVisible);

        // Adjust start and end when we're near the borders
        if (endPage - startPage + 1 < MaxVisiblePages)
        {
            if (startPage == 1)
            {
                endPage = Math.Min(TotalPages, startPage + MaxVisiblePages - 1);
            }
            else if (endPage == TotalPages)
            {
                startPage = Math.Max(1, endPage - MaxVisiblePages + 1);
            }
        }

        // With 0 total pages, endPage ends at 0 and the range is empty, so the flags compare
        // against 0.
        return Enumerable.Range(startPage, endPage - startPage + 1);
    }

    public string GetPageUrl(int page)
    {
        // page comes first, then each RouteValues property whose ToString is non-empty, as
        // name=value. For example, /items, page 2 and new { q = "x", s = "" } give
        // /items?page=2&q=x.
        var queryParams = new List<string> { $"page={page}" };

        // Add any non-null route values to the query parameters
        if (RouteValues != null)
        {
            var routeProperties = RouteValues.GetType()
                .GetProperties()
                .Where(p => p.GetValue(RouteValues) != null && !string.IsNullOrEmpty(p.GetValue(RouteValues).ToString()))
                .Select(p => $"{p.Name}={p.GetValue(RouteValues)}");

            queryParams.AddRange(routeProperties);
        }

        return $"{ActionUrl}?{string.Join("&", queryParams)}";
    }
}
