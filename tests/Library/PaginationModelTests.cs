/*
 * Checks PaginationModel's page count, the window of page numbers it shows around the current page
 * and the URL it builds for a page.
 */
using SeldeLia.DevKit.Web.Blazor.Server.Helpers;

namespace SeldeLia.DevKit.Web.Blazor.Server.Tests.Library;

public class PaginationModelTests
{
    [Fact]
    public void Builds_the_window_around_the_current_page()
    {
        var model = new PaginationModel { CurrentPage = 10, TotalRecords = 195, MaxVisiblePages = 5 };

        // Twenty pages from 195 records means ten per page, with the last partial page rounded up.
        Assert.Equal(20, model.TotalPages);
        // Page 10 sits in the middle of five visible pages, 8 to 12, with pages 1 and 20 and an
        // ellipsis shown on each side.
        Assert.Equal([8, 9, 10, 11, 12], model.VisiblePages);
        Assert.True(model.ShowFirstPage && model.FirstEllipsisNeeded && model.ShowLastPage && model.LastEllipsisNeeded);
        // At either end the window shifts to stay five wide instead of centring; with no records
        // there are no pages.
        Assert.Equal([1, 2, 3, 4, 5], new PaginationModel { CurrentPage = 1, TotalRecords = 195, MaxVisiblePages = 5 }.VisiblePages);
        Assert.Equal([16, 17, 18, 19, 20], new PaginationModel { CurrentPage = 20, TotalRecords = 195, MaxVisiblePages = 5 }.VisiblePages);
        Assert.Empty(new PaginationModel { CurrentPage = 1, TotalRecords = 0 }.VisiblePages);
    }

    [Fact]
    public void Page_url_carries_the_route_values_leaving_out_null_and_empty_ones()
    {
        var model = new PaginationModel { ActionUrl = "/orders", RouteValues = new { status = "open", search = "", owner = (string?)null, year = 2026 } };

        // The page parameter comes first, then the route values in declared order, with the empty
        // string and the null skipped.
        Assert.Equal("/orders?page=3&status=open&year=2026", model.GetPageUrl(3));
        // Null route values leave only the page parameter.
        Assert.Equal("/orders?page=1", new PaginationModel { ActionUrl = "/orders", RouteValues = null! }.GetPageUrl(1));
    }
}
