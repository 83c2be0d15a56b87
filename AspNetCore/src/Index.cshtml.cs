/*
 * Renders the home page: a Kendo grid of orders that loads over Ajax from the Grid controller's
 * Orders_Read action and posts new rows to Orders_Create, followed by client script and popup
 * templates. ExecuteAsync writes markup and helper output in page order, so the grid element
 * exists before the script looks it up by name. The injected Html helper must be set before
 * ExecuteAsync runs, because both the grid and the CreateNotification partial are built through
 * it.
 */
#pragma checksum "/Views/Home/Index.cshtml" "{ff1816ec-aa5e-4d10-87f7-6f4963833460}" "4d98676bac196de06b8132dac376ff91d2be42d8"
[assembly: global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemAttribute(typeof(AspNetCore.Views_Home_Index), @"mvc.1.0.view", @"/Views/Home/Index.cshtml")]
namespace AspNetCore
{
    using System;
    using System.Dynamic;
    using System.Linq.Expressions;
    using System.Threading.Tasks;
    using Kendo.Mvc;
    using Kendo.Mvc.UI;
    using Microsoft.AspNetCore.Html;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.ModelBinding;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;
    
    #line 1 "/Views/Home/Index.cshtml"
    using Kendo.Mvc.UI;
    
    #line 2 "/Views/Home/Index.cshtml"
    using System.Threading.Tasks;
    
    #line 3 "/Views/Home/Index.cshtml"
    using Sample.Controllers;
    
    #line 4 "/Views/Home/Index.cshtml"
    using Kendo.Mvc.Examples.Models;
    
    #line 5 "/Views/Home/Index.cshtml"
    using Kendo.Mvc.UI.Fluent;
    
    #line 6 "/Views/Home/Index.cshtml"
    using Sample.Models;
    
    #pragma warning disable 1591
    /// <summary>
    /// These attributes record SHA1 hashes of the view and of the _ViewImports file it draws on, so
    /// the runtime can tell when either source has changed.
    /// </summary>
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"SHA1", @"4d98676bac196de06b8132dac376ff91d2be42d8", @"/Views/Home/Index.cshtml")]
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"SHA1", @"927fc53a53c657c8cf2f5c30d8c2e1edd19f9d0d", @"/Views/_ViewImports.cshtml")]
    public class Views_Home_Index : Microsoft.AspNetCore.Mvc.Razor.RazorPage<dynamic>
    {
        #pragma warning disable 1998
        public async override Task ExecuteAsync()
        {
            // ViewData is shared with any layout that wraps this page, so the title is readable
            // there.
            ViewData["Title"] = "Home Page";

            // Each BeginContext and EndContext pair brackets one write, giving its start and
            // length in the view source and whether it is literal markup (true) or evaluated
            // output (false).
            BeginContext(45, 68, true);
            WriteLiteral("\r\n<div class=\"row\">\r\n    <div class=\"col-xs-18 col-md-12\">\r\n        ");
            EndContext();
            BeginContext(115, 955, false);
            // The grid's Name becomes the element id that the script selects as
            // #NotificiationGrid, so the two must change together. Each request to Orders_Read
            // returns one page of 20 rows.
            Write(Html.Kendo().Grid<OrderViewModel>()
                            .Name("NotificiationGrid")
                            .Columns(columns =>
                            {
                                // Only OrderID loses its filter menu; the other columns keep the
                                // filtering that Filterable turns on below.
                                columns.Bound(p => p.OrderID).Filterable(false);
                                columns.Bound(p => p.Freight);
                                // Dates show as two-digit month, two-digit day and four-digit
                                // year.
                                columns.Bound(p => p.OrderDate).Format("{0:MM/dd/yyyy}");
                                columns.Bound(p => p.ShipName);
                                columns.Bound(p => p.ShipCity);
                            })
                            .Pageable()
                            .Sortable()
                            .Scrollable()
                            .Filterable()
                            .HtmlAttributes(new { style = "height:550px;" })
                            .DataSource(dataSource => dataSource
                                .Ajax()
                                 .PageSize(20)
                                .Read(read => read.Action("Orders_Read", "Grid"))
                                .Create(create => create.Action("Orders_Create", "Grid"))
                            )
                        );

            EndContext();
            BeginContext(1071, 2724, true);
            // On load, the script gives the grid popup editing with the template-edit markup and a
            // create toolbar button, then binds editData_change to the edit event. For new
            // records, the handler relabels the popup title and buttons. After each edit and each
            // cancel click it reruns hideButtons, using setTimeout on cancel so the call comes
            // after the grid's own cancel handling.
            WriteLiteral("\r\n    </div>\r\n</div>\r\n\r\n<script>\r\n\r\n        $(function () {\r\n            console.log(\"Grid loading scripts\")\r\n            var gridData = $(\'#NotificiationGrid\').data(\'kendoGrid\');\r\n\r\n            var options = gridData.getOptions();\r\n            options.editable.mode = \"popup\";\r\n            options.editable.template = $(\"#template-edit\").html();\r\n\r\n            gridData.setOptions({\r\n                editable: {\r\n                    mode: \"popup\",\r\n                    template: $(\"#template-edit\").html()\r\n                },\r\n                toolbar: [\"create\"]\r\n            });\r\n\r\n            gridData.bind(\"edit\", editData_change);\r\n\r\n            hideButtons();\r\n        })\r\n\r\n        function editData_change(e) {\r\n            if (e.model.isNew()) {\r\n                $(\"div.k-window\").find(\".k-window-title\").text(\"custom header text\");\r\n                $(\"div.k-window\").find(\".k-edit-buttons .k-grid-update\").text(\"custom edit\");\r\n                $(\"div.k-window\").find(\".k-edit-buttons .k-grid-cancel\").text(\"custom ");
            // hideButtons removes the edit and delete buttons from any row whose data item has a
            // truthy SentDate, so rows already sent cannot be edited or deleted from the grid.
            WriteLiteral("cancel\");\r\n            }\r\n\r\n            hideButtons()\r\n\r\n            $(\".k-grid-cancel\").on(\"click\", function () {\r\n                setTimeout(function () {\r\n                    hideButtons();\r\n                });\r\n            })\r\n        }\r\n\r\n        function hideButtons() {\r\n            $(\"#NotificiationGrid tbody tr .k-grid-edit\").each(function () {\r\n                var currentDataItem = $(\"#NotificiationGrid\").data(\"kendoGrid\").dataItem($(this).closest(\"tr\"));\r\n\r\n                console.log(`Data source item ${currentDataItem.Title} Send Date ${currentDataItem.SentDate} `);\r\n                //Check in the current dataItem if the row is editable\r\n                if (!!currentDataItem.SentDate) {\r\n                    $(this).remove();\r\n                }\r\n            })\r\n\r\n            $(\"#NotificiationGrid tbody tr .k-grid-delete\").each(function () {\r\n                var currentDataItem = $(\"#NotificiationGrid\").data(\"kendoGrid\").dataItem($(this).closest(\"tr\"));\r\n\r\n                //Check in the current data");
            // template-edit uses createTemplate for new records and editTemplate for existing
            // ones. The hash signs mark Kendo template code, and the backslash in \#createTemplate
            // stops that selector's hash from being read as one.
            WriteLiteral("Item if the row is deletable\r\n                if (!!currentDataItem.SentDate) {\r\n                    $(this).remove();\r\n                }\r\n            })\r\n        }\r\n            function change() {\r\n                $(\"#date-input\").val(kendo.toString(this.value(), \'g\'));\r\n            }\r\n</script>\r\n\r\n\r\n<script type=\"text/x-kendo-template\" id=\"template-edit\">\r\n    #if(data.isNew()) {#\r\n    #var createTemp = kendo.template($(\"\\#createTemplate\").html());#\r\n    #=createTemp(data)#\r\n    #} else {#\r\n    #var editTemp = kendo.template($(\"\\#editTemplate\").html());#\r\n    #=editTemp(data)#\r\n    #}#\r\n\r\n</script>\r\n\r\n\r\n<script type=\"text/x-kendo-template\" id=\"createTemplate\">\r\n    ");
            EndContext();
            BeginContext(3796, 35, false);
            // The partial is rendered on the server inside the createTemplate block, so its markup
            // becomes the popup form for new records.
            Write(Html.Partial("CreateNotification"));
            EndContext();
            BeginContext(3831, 81, true);
            WriteLiteral("\r\n</script>\r\n<script type=\"text/x-kendo-template\" id=\"editTemplate\">\r\n</script>\r\n");
            EndContext();
        }
        #pragma warning restore 1998
        /// <summary>
        /// RazorInject properties are filled from dependency injection when the page is activated,
        /// which happens before ExecuteAsync. Their private setters keep other code from replacing
        /// them.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IModelExpressionProvider ModelExpressionProvider { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IUrlHelper Url { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IViewComponentHelper Component { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IJsonHelper Json { get; private set; }
        /// <summary>
        /// Html is the only injected helper the page body uses.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IHtmlHelper<dynamic> Html { get; private set; }
    }
}
#pragma warning restore 1591
