/*
 * Renders Pagination with five visible pages and a callback that collects each page number it
 * raises, then reads the list items' texts to check the page window, ellipses, arrows and info
 * area. With 200 records the tests see 20 pages, so the page size in effect is ten.
 */
using Bunit;
using SeldeLia.DevKit.Web.Blazor.Server.Components;

namespace SeldeLia.DevKit.Web.Blazor.Server.Tests.Components;

public class PaginationTests : LibraryContext
{
    private IRenderedComponent<Pagination> RenderPagination(int currentPage, long totalRecords, List<int> changes) =>
        Render<Pagination>(p => p
            .Add(x => x.CurrentPage, currentPage)
            .Add(x => x.TotalRecords, totalRecords)
            .Add(x => x.MaxVisiblePages, 5)
            .Add(x => x.PageChangedCallback, changes.Add));

    private static List<string> Items(IRenderedComponent<Pagination> cut) =>
        cut.FindAll("li").Select(li => li.TextContent).ToList();

    [Fact]
    public void Shows_a_window_around_the_current_page_with_first_last_and_ellipses()
    {
        var cut = RenderPagination(10, 200, []);

        // Page 10 of 20 gets a window of five pages centred on it, 8 to 12, and pages 1 and 20 are
        // added with an ellipsis across each gap.
        Assert.Equal(["«", "1", "...", "8", "9", "10", "11", "12", "...", "20", "»"], Items(cut));
        Assert.Contains("active", cut.FindAll("li").Single(li => li.TextContent == "10").ClassName);
    }

    [Fact]
    public void Window_slides_against_the_edge_it_hits_and_needs_no_ellipsis_next_to_it()
    {
        // Near an edge the window shifts. At page 4 it runs 2 to 6, which touches page 1 and needs
        // no ellipsis; at page 1 it runs 1 to 5; at page 20 it runs 16 to 20.
        Assert.Equal(["«", "1", "2", "3", "4", "5", "6", "...", "20", "»"], Items(RenderPagination(4, 200, [])));
        Assert.Equal(["«", "1", "2", "3", "4", "5", "...", "20", "»"], Items(RenderPagination(1, 200, [])));
        Assert.Equal(["«", "1", "...", "16", "17", "18", "19", "20", "»"], Items(RenderPagination(20, 200, [])));
    }

    [Fact]
    public void Clicking_a_page_raises_the_callback_with_its_number()
    {
        var changes = new List<int>();
        var cut = RenderPagination(10, 200, changes);

        cut.FindAll("span.page-link").Single(s => s.TextContent == "12").Click();
        cut.FindAll("span.page-link").Single(s => s.TextContent == "20").Click();
        cut.FindAll("span.page-link").Single(s => s.TextContent == "«").Click();

        // The component moves to each clicked page itself, so the previous arrow clicked after 20
        // raises 19 rather than 9.
        Assert.Equal([12, 20, 19], changes);
    }

    [Fact]
    public void Arrows_do_nothing_before_the_first_or_past_the_last_page()
    {
        var changes = new List<int>();
        var first = RenderPagination(1, 30, changes);
        first.FindAll("span.page-link").First().Click();
        var last = RenderPagination(3, 30, changes);
        last.FindAll("span.page-link").Last().Click();

        Assert.Empty(changes);
        Assert.Contains("disabled", first.FindAll("li").First().ClassName);
        Assert.Contains("disabled", last.FindAll("li").Last().ClassName);
    }

    [Fact]
    public void Info_area_reads_zero_of_zero_without_records()
    {
        var cut = RenderPagination(1, 0, []);

        // Zero records leave only the two arrows, and the info area reports page 0 of 0.
        Assert.Equal(["«", "»"], Items(cut));
        var info = cut.Find(".bg-pagination-info-area").TextContent;
        Assert.Contains("Total records: 0", info);
        Assert.Contains("Page 0 of 0", info);
    }
}
