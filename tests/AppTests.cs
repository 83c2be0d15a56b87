/*
 * Starts the app in memory through WebApplicationFactory and checks it over HTTP. The home page
 * must carry the grid's div and set-up script. The read and create endpoints must answer JSON with
 * Data and Total, the names the grid's schema points at. All tests in the class share one fixture,
 * so they hit one running app through one client. Post and ReadOrders are the helpers that the
 * read and create tests go through.
 */
using System.Text.Json;
using Microsoft.AspNetCore.Mvc.Testing;
using Xunit;

public class AppTests(WebApplicationFactory<Program> factory) : IClassFixture<WebApplicationFactory<Program>>
{
    private readonly HttpClient client = factory.CreateClient();

    private async Task<JsonElement> Post(string url, Dictionary<string, string> form)
    {
        var response = await client.PostAsync(url, new FormUrlEncodedContent(form));
        // A failing status stops the test here instead of surfacing later as a JSON parse error.
        response.EnsureSuccessStatusCode();
        return JsonDocument.Parse(await response.Content.ReadAsStringAsync()).RootElement;
    }

    private async Task<List<JsonElement>> ReadOrders()
    {
        var result = await Post("/Grid/Orders_Read", new());
        var data = result.GetProperty("Data").EnumerateArray().ToList();
        // The read is posted with an empty form, and Total must equal the rows in Data, so the
        // answer is expected to be unpaged.
        Assert.Equal(data.Count, result.GetProperty("Total").GetInt32());
        return data;
    }

    [Fact]
    public async Task HomePageRendersTheOrdersGrid()
    {
        var html = await client.GetStringAsync("/");

        // These strings must match what GridBuilder.WriteTo serializes, key order included, so
        // changing the page's builder calls or the serialization breaks them.
        Assert.Contains("<div id=\"NotificiationGrid\" style=\"height:550px;\"></div><script>jQuery(function(){jQuery(\"#NotificiationGrid\").kendoGrid(", html);
        Assert.Contains("\"columns\":[{\"field\":\"OrderID\",\"filterable\":false},{\"field\":\"Freight\"},{\"field\":\"OrderDate\",\"format\":\"{0:MM/dd/yyyy}\"},{\"field\":\"ShipName\"},{\"field\":\"ShipCity\"}]", html);
        Assert.Contains("\"transport\":{\"read\":{\"url\":\"/Grid/Orders_Read\"},\"create\":{\"url\":\"/Grid/Orders_Create\"}}", html);
        // SentDate alone is marked nullable, as Field does only for Nullable properties, and the
        // [Key] property OrderID becomes the model id.
        Assert.Contains("\"OrderDate\":{\"type\":\"date\"},\"ShipName\":{\"type\":\"string\"},\"ShipCity\":{\"type\":\"string\"},\"SentDate\":{\"type\":\"date\",\"nullable\":true}},\"id\":\"OrderID\"", html);
        Assert.Contains("id=\"date-input\"", html);
    }

    [Fact]
    public async Task ReadAnswersMoreThanAPageOfOrdersSentAndNot()
    {
        var orders = await ReadOrders();

        Assert.True(orders.Count > 20);
        // Both a null and a set SentDate must occur, so the nullable field is exercised both ways.
        Assert.Contains(orders, o => o.GetProperty("SentDate").ValueKind == JsonValueKind.Null);
        Assert.Contains(orders, o => o.GetProperty("SentDate").ValueKind == JsonValueKind.String);
    }

    [Fact]
    public async Task CreatedOrderGetsTheNextIdAndIsReadAgain()
    {
        var lastId = (await ReadOrders()).Max(o => o.GetProperty("OrderID").GetInt32());
        var created = await Post("/Grid/Orders_Create", new()
        {
            ["OrderID"] = "0", ["Freight"] = "12.5", ["OrderDate"] = "12/15/2026 3:45:00 PM",
            ["ShipName"] = "Test ship", ["ShipCity"] = "Oslo", ["SentDate"] = ""
        });

        // The id comes from the largest id read, not from the posted 0: if 30 is the largest, the
        // new order must get 31.
        Assert.Equal(lastId + 1, created.GetProperty("Data")[0].GetProperty("OrderID").GetInt32());
        var stored = (await ReadOrders()).Single(o => o.GetProperty("OrderID").GetInt32() == lastId + 1);
        Assert.Equal("Oslo", stored.GetProperty("ShipCity").GetString());
        Assert.Equal(12.5m, stored.GetProperty("Freight").GetDecimal());
        Assert.Equal(new DateTime(2026, 12, 15, 15, 45, 0), stored.GetProperty("OrderDate").GetDateTime());
        Assert.Equal(JsonValueKind.Null, stored.GetProperty("SentDate").ValueKind);
    }
}
