/*
 * Renders a centered pager with previous and next arrows and a sliding window of page numbers. The
 * first and last pages get their own buttons, with ellipses, when they fall outside that window,
 * and an optional area summarizes records and pages. TotalPages and the window are recomputed from
 * the parameters on every access. Every click goes through SetCurrentPage, which drops
 * out-of-range pages, updates CurrentPage and raises PageChangedCallback so the parent can load
 * that page.
 */
using SeldeLia.DevKit.Core.Resources;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.Extensions.Localization;

namespace SeldeLia.DevKit.Web.Blazor.Server.Components
{
    public class Pagination : ComponentBase
    {
        [Inject] private IStringLocalizer<CoreResource> CoreLocalizer { get; set; } = default!;
        [Inject] private IStringLocalizer<CoreResource> Localizer { get; set; } = default!;

        [Parameter] public int CurrentPage { get; set; }
        [Parameter] public long TotalRecords { get; set; }
        [Parameter] public EventCallback<int> PageChangedCallback { get; set; }
        [Parameter] public bool ShowInfoArea { get; set; } = true;
        [Parameter] public int RecordsPerPage { get; set; } = 10;
        [Parameter] public int MaxVisiblePages { get; set; } = 10;


        /// <summary>
        /// Rounds up so a partial last page counts: 25 records at 10 per page give 2.5, hence 3
        /// pages, and 0 records give 0 pages.
        /// </summary>
        protected virtual int TotalPages => (int)Math.Ceiling((double)TotalRecords / RecordsPerPage);
        protected virtual IEnumerable<int> VisiblePages => GetVisiblePages();

        /// <summary>
        /// Page 1 gets its own button only when the window starts after page 1; for an empty window
        /// FirstOrDefault yields 0, so the button stays hidden.
        /// </summary>
        protected virtual bool ShowFirstPage => VisiblePages.FirstOrDefault() > 1;
        protected virtual bool ShowLastPage => VisiblePages.LastOrDefault() < TotalPages;

        /// <summary>
        /// An ellipsis is drawn only if at least one page lies between page 1 and the window; a
        /// window starting at 2 shows 1 and 2 with no gap.
        /// </summary>
        protected virtual bool FirstEllipsisNeeded => VisiblePages.FirstOrDefault() > 2;
        /// <summary>
        /// Mirrors the first-ellipsis rule: a window ending at TotalPages - 1 needs no ellipsis.
        /// </summary>
        protected virtual bool LastEllipsisNeeded => VisiblePages.LastOrDefault() < TotalPages - 1;

        /// <summary>
        /// Centers a window of up to MaxVisiblePages pages on CurrentPage and, when it is clipped
        /// at one end, stretches it the other way. With 20 pages and the default 10, page 2 gives
        /// 1..6, widened to 1..10; page 19 gives 15..20, moved back to 11..20.
        /// </summary>
        protected virtual IEnumerable<int> GetVisiblePages()
        {
            var halfVisibleRange = (MaxVisiblePages - 1) / 2;
            var startPage = Math.Max(1, CurrentPage - halfVisibleRange);
            var endPage = Math.Min(TotalPages, CurrentPage + halfVisibleRange);

            // Only a window clipped at page 1 or at the last page is stretched; one clipped by
            // neither keeps its computed size.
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

            // When TotalPages is 0 the ends become start 1 and end 0, giving an empty range rather
            // than an error.
            return Enumerable.Range(startPage, endPage - startPage + 1);
        }

        /// <summary>
        /// The arrows pass CurrentPage - 1 or + 1 even when styled disabled, so this bounds check
        /// is what makes them do nothing on the first or last page.
        /// </summary>
        protected virtual async Task SetCurrentPage(int pageNumber)
        {
            if (pageNumber < 1 || pageNumber > TotalPages)
            {
                return;
            }

            // Setting the parameter here moves the active highlight at once; the next time the
            // parent renders, the value it passes replaces this one.
            CurrentPage = pageNumber;
            await PageChangedCallback.InvokeAsync(pageNumber);
        }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "nav");
            builder.AddAttribute(1, "class", "mt-2");

            builder.OpenElement(2, "div");
            builder.AddAttribute(3, "class", "container");


            builder.OpenElement(4, "div");
            builder.AddAttribute(5, "class", "row");

            builder.OpenElement(6, "div");
            builder.AddAttribute(7, "class", "w-100 overflow-auto");

            builder.OpenElement(8, "ul");
            builder.AddAttribute(9, "class", "pagination justify-content-center flex-nowrap");
            builder.AddAttribute(10, "style", "min-width: max-content;");

            builder.OpenElement(11, "li");
            // The disabled class only changes the styling; the click still fires and
            // SetCurrentPage ignores it.
            builder.AddAttribute(12, "class", "page-item " + (CurrentPage > 1 ? "cursor-pointer" : "disabled"));

            builder.OpenElement(13, "span");
            builder.AddAttribute(14, "class", "page-link");
            builder.AddAttribute(15, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => SetCurrentPage(CurrentPage - 1)));
            builder.AddContent(16, "«");

            builder.CloseElement();
            builder.CloseElement();

            if (ShowFirstPage)
            {
                builder.OpenElement(17, "li");
                builder.AddAttribute(18, "class", "cursor-pointer page-item " + (CurrentPage == 1 ? "active" : ""));

                builder.OpenElement(19, "span");
                builder.AddAttribute(20, "class", "page-link");
                builder.AddAttribute(21, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => SetCurrentPage(1)));
                builder.AddContent(22, "1");
                builder.CloseElement();

                builder.CloseElement();

                if (FirstEllipsisNeeded)
                {
                    builder.AddMarkupContent(23, "<li class=\"page-item disabled\"><span class=\"page-link\">...</span></li>");
                }
            }


            // The foreach variable is fresh on each pass, so every click lambda keeps its own page
            // number even though the passes reuse the same sequence numbers.
            foreach (var pageNumber in VisiblePages)
            {
                builder.OpenElement(24, "li");
                builder.AddAttribute(25, "class", "cursor-pointer page-item " + (pageNumber == CurrentPage ? "active" : ""));

                builder.OpenElement(26, "span");
                builder.AddAttribute(27, "class", "page-link");
                builder.AddAttribute(28, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => SetCurrentPage(pageNumber)));
                builder.AddContent(29, pageNumber);
                builder.CloseElement();
                builder.CloseElement();
            }


            if (ShowLastPage)
            {
                if (LastEllipsisNeeded)
                {
                    builder.AddMarkupContent(30, "<li class=\"page-item disabled\"><span class=\"page-link\">...</span></li>");
                }

                builder.OpenElement(31, "li");
                builder.AddAttribute(32, "class", "cursor-pointer page-item " + (CurrentPage == TotalPages ? "active" : ""));

                builder.OpenElement(33, "span");
                builder.AddAttribute(34, "class", "page-link");
                builder.AddAttribute(35, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => SetCurrentPage(TotalPages)));
                builder.AddContent(36, TotalPages);
                builder.CloseElement();
                builder.CloseElement();
            }

            builder.OpenElement(37, "li");
            builder.AddAttribute(38, "class", "page-item " + (CurrentPage < TotalPages ? "cursor-pointer" : "disabled"));

            builder.OpenElement(39, "span");
            builder.AddAttribute(40, "class", "page-link");
            builder.AddAttribute(41, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => SetCurrentPage(CurrentPage + 1)));
            builder.AddContent(42, "»");

            builder.CloseElement();
            builder.CloseElement();

            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();

            if (ShowInfoArea)
            {
                builder.OpenElement(43, "div");
                builder.AddAttribute(44, "class", "bg-pagination-info-area p-2 border rounded-3 d-flex justify-content-between align-items-center");

                builder.OpenElement(45, "span");
                builder.AddContent(46, CoreLocalizer[CoreResource.Total_Records]);
                builder.AddContent(47, ": ");

                builder.OpenElement(48, "strong");
                builder.AddContent(49, TotalRecords);
                builder.CloseElement();

                builder.CloseElement();

                builder.AddMarkupContent(50, "\r\n            ");

                builder.OpenElement(51, "span");
                builder.AddContent(52, CoreLocalizer[CoreResource.Page]);
                builder.AddContent(53, " ");

                builder.OpenElement(54, "strong");
                // With no records TotalPages is 0, so the summary reads page 0 of 0 instead of
                // showing the CurrentPage parameter.
                builder.AddContent(55, TotalPages == 0 ? 0 : CurrentPage);
                builder.CloseElement();

                builder.AddContent(56, " ");
                builder.AddContent(57, CoreLocalizer[CoreResource.Of]);
                builder.AddContent(58, " ");

                builder.OpenElement(59, "strong");
                builder.AddContent(60, TotalPages);
                builder.CloseElement();

                builder.CloseElement();

                builder.CloseElement();
            }

            builder.CloseElement();
        }
    }
}
