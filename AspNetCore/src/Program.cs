using Microsoft.Extensions.FileProviders;

var builder = WebApplication.CreateBuilder(args);
// The grid's schema and the page's script read C# property names (Data, Total, OrderID, SentDate).
builder.Services.AddControllersWithViews().AddJsonOptions(options => options.JsonSerializerOptions.PropertyNamingPolicy = null);

var app = builder.Build();
app.UseStaticFiles(new StaticFileOptions
{
    FileProvider = new PhysicalFileProvider(Path.Combine(app.Environment.ContentRootPath, "node_modules")),
    RequestPath = "/node_modules"
});
app.MapControllerRoute("default", "{controller=Home}/{action=Index}/{id?}");
app.Run();
