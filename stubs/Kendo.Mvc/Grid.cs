// Stand-in for the Kendo UI for ASP.NET Core server wrappers, which no registry here serves:
// Html.Kendo().Grid<T>() with only the builder calls that the Home page makes. Written into a
// page, the grid renders its div and the kendoGrid set-up script that Kendo UI for jQuery runs.
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Text.Encodings.Web;
using System.Text.Json;
using Kendo.Mvc.UI.Fluent;
using Microsoft.AspNetCore.Html;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.AspNetCore.Mvc.Routing;
using Microsoft.AspNetCore.Mvc.ViewFeatures;
using Microsoft.Extensions.DependencyInjection;
using Options = System.Collections.Generic.Dictionary<string, object>;

namespace Kendo.Mvc.UI
{
    public static class HtmlHelperExtension
    {
        public static WidgetFactory Kendo(this IHtmlHelper html) => new WidgetFactory(html);
    }

    public class WidgetFactory(IHtmlHelper html)
    {
        public GridBuilder<T> Grid<T>() where T : class => new GridBuilder<T>(html);
    }
}

namespace Kendo.Mvc.UI.Fluent
{
    public class GridBuilder<T>(IHtmlHelper html) : IHtmlContent where T : class
    {
        private readonly Options options = new();
        private string name;
        private object htmlAttributes;

        public GridBuilder<T> Name(string name) { this.name = name; return this; }

        public GridBuilder<T> Columns(Action<GridColumnFactory<T>> configurator)
        {
            var factory = new GridColumnFactory<T>();
            configurator(factory);
            options["columns"] = factory.Columns;
            return this;
        }

        public GridBuilder<T> Pageable() => Enable("pageable");

        public GridBuilder<T> Sortable() => Enable("sortable");

        public GridBuilder<T> Scrollable() => Enable("scrollable");

        public GridBuilder<T> Filterable() => Enable("filterable");

        private GridBuilder<T> Enable(string option) { options[option] = true; return this; }

        public GridBuilder<T> HtmlAttributes(object attributes) { htmlAttributes = attributes; return this; }

        public GridBuilder<T> DataSource(Action<DataSourceBuilder<T>> configurator)
        {
            var urls = html.ViewContext.HttpContext.RequestServices.GetRequiredService<IUrlHelperFactory>();
            var builder = new DataSourceBuilder<T>(urls.GetUrlHelper(html.ViewContext));
            configurator(builder);
            options["dataSource"] = builder.Options;
            return this;
        }

        /// <summary>
        /// Every grid is written, with no check that Name was set, unlike Kendo UI for ASP.NET
        /// Core, which throws when a widget has no name.
        /// </summary>
        public void WriteTo(TextWriter writer, HtmlEncoder encoder)
        {
            var div = new TagBuilder("div");
            div.MergeAttributes(HtmlHelper.AnonymousObjectToHtmlAttributes(htmlAttributes));
            div.Attributes["id"] = name;
            div.WriteTo(writer, encoder);
            writer.Write($"<script>jQuery(function(){{jQuery({JsonSerializer.Serialize("#" + name)}).kendoGrid({JsonSerializer.Serialize(options)});}});</script>");
        }
    }

    public class GridColumnFactory<T>
    {
        public List<Options> Columns { get; } = new();

        public GridBoundColumnBuilder Bound<TValue>(Expression<Func<T, TValue>> expression)
        {
            // A nested member such as o => o.Customer.Name gives only its last name, Name, unlike
            // Kendo, which keeps the whole path.
            var column = new Options { ["field"] = ((MemberExpression)expression.Body).Member.Name };
            Columns.Add(column);
            return new GridBoundColumnBuilder(column);
        }
    }

    public class GridBoundColumnBuilder(Options column)
    {
        public GridBoundColumnBuilder Filterable(bool value) { column["filterable"] = value; return this; }

        public GridBoundColumnBuilder Format(string value) { column["format"] = value; return this; }
    }

    /// <summary>
    /// The grid's data source. Its model takes the id from T's [Key] property and a field type from
    /// each property's type; a Nullable property starts out null in a new item.
    /// </summary>
    public class DataSourceBuilder<T>(IUrlHelper url)
    {
        private readonly Options transport = new();

        public Options Options { get; } = new();

        public DataSourceBuilder<T> Ajax()
        {
            var properties = typeof(T).GetProperties();
            var model = new Options { ["fields"] = properties.ToDictionary(p => p.Name, p => Field(p.PropertyType)) };
            var key = properties.FirstOrDefault(p => p.IsDefined(typeof(KeyAttribute), true));
            if (key != null)
            {
                model["id"] = key.Name;
            }
            Options["type"] = "aspnetmvc-ajax";
            Options["transport"] = transport;
            Options["schema"] = new Options { ["data"] = "Data", ["total"] = "Total", ["errors"] = "Errors", ["model"] = model };
            return this;
        }

        public DataSourceBuilder<T> PageSize(int pageSize) { Options["pageSize"] = pageSize; return this; }

        public DataSourceBuilder<T> Read(Action<CrudOperationBuilder> configurator) => Operation("read", configurator);

        public DataSourceBuilder<T> Create(Action<CrudOperationBuilder> configurator) => Operation("create", configurator);

        private DataSourceBuilder<T> Operation(string name, Action<CrudOperationBuilder> configurator)
        {
            var operation = new CrudOperationBuilder(url);
            configurator(operation);
            transport[name] = operation.Options;
            return this;
        }

        private static Options Field(Type type)
        {
            var underlying = Nullable.GetUnderlyingType(type);
            var field = new Options
            {
                ["type"] = Type.GetTypeCode(underlying ?? type) switch
                {
                    TypeCode.String => "string",
                    TypeCode.DateTime => "date",
                    TypeCode.Boolean => "boolean",
                    TypeCode.Object => "object",
                    _ => "number"
                }
            };
            if (underlying != null)
            {
                field["nullable"] = true;
            }
            return field;
        }
    }

    public class CrudOperationBuilder(IUrlHelper url)
    {
        public Options Options { get; } = new();

        public CrudOperationBuilder Action(string actionName, string controllerName) { Options["url"] = url.Action(actionName, controllerName); return this; }
    }
}
