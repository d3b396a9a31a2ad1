/*
 * xUnit tests that start the stub service on a free loopback port once for the whole test class,
 * point the DOTSYellowPages proxy at it, and check synchronous calls, Begin/End pairs, error
 * numbers and empty results. Expected names, counts and coordinates depend on the stub's data. The
 * fixture is disposed after the class's tests, which stops the listener and ends the stub's accept
 * thread.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using People_Anyplace.net.serviceobjects.ws2;
using Xunit;

public class StubService : IDisposable {
    /// <summary>
    /// The field initializer runs before the constructor body, so the port is chosen before Start
    /// uses the URL.
    /// </summary>
    public readonly string Url = "http://127.0.0.1:" + FreePort() + "/";
    readonly HttpListener listener;

    public StubService() {
        listener = YellowPagesStub.Stub.Start(Url);
    }

    public static int FreePort() {
        // Port 0 lets the system pick a free port; it is read from LocalEndpoint after Start, and
        // Stop releases it for the HttpListener.
        var socket = new TcpListener(IPAddress.Loopback, 0);
        socket.Start();
        var port = ((IPEndPoint)socket.LocalEndpoint).Port;
        socket.Stop();
        return port;
    }

    public void Dispose() {
        // Stopping makes GetContext throw in the stub's accept loop, which then returns.
        listener.Stop();
    }
}

public class YellowPagesTests : IClassFixture<StubService> {
    readonly DOTSYellowPages service;

    public YellowPagesTests(StubService stub) {
        // The stub reads only the SOAP body, and the prefix matches every path under it, so any
        // path after the base URL reaches it.
        service = new DOTSYellowPages { Url = stub.Url + "yp/YellowPages.asmx" };
    }

    [Fact]
    public void GetsAllCategories() {
        var result = service.GetAllYPCategories("key");
        Assert.Equal(new[] { "Plumbers", "Restaurants", "Dentists" }, result.Category.Select(c => c.Name));
    }

    [Fact]
    public void GetsCategoryByID() {
        var category = service.GetYPCategoryByID(2, "key");
        Assert.Equal(2, category.CategoryID);
        Assert.Equal("Restaurants", category.Name);
    }

    [Fact]
    public void GetsListingsWithinRadiusOfPostalCode() {
        // The stub centres the search on the first listing whose Zip is 93101, then keeps the
        // listings whose Category equals category 1's name within 10 miles, in data order.
        var result = service.GetYPListingsByCategoryID(1, "93101", 10, "key");
        Assert.Equal(new[] { "Harbor Pipe Works", "Goleta Drain and Leak" }, result.Listing.Select(l => l.CompanyName));
        Assert.Equal(-119.8290m, result.Listing[1].Longitude);
    }

    [Fact]
    public void BeginEndPairsReturnResults() {
        // All three requests are started before any End call, and each End must return the result
        // of its own call.
        var all = service.BeginGetAllYPCategories("key", null, null);
        var one = service.BeginGetYPCategoryByID(3, "key", null, null);
        var near = service.BeginGetYPListingsByCategoryID(3, "93117", 1, "key", null, null);
        Assert.Equal(3, service.EndGetAllYPCategories(all).Category.Length);
        Assert.Equal("Dentists", service.EndGetYPCategoryByID(one).Name);
        Assert.Equal("Goleta Family Dental", service.EndGetYPListingsByCategoryID(near).Listing.Single().CompanyName);
    }

    [Fact]
    public void UnknownCategoryIDComesBackAsErr() {
        // ID 99 matches no category, so the stub returns error number 2.
        Assert.Equal("2", service.GetYPCategoryByID(99, "key").Error.Number);
    }

    [Fact]
    public void BlankLicenceKeyComesBackAsErr() {
        Assert.Equal("1", service.GetAllYPCategories("").Error.Number);
        Assert.Equal("1", service.GetYPCategoryByID(1, "").Error.Number);
        // A single space counts as blank because the stub uses IsNullOrWhiteSpace.
        Assert.Equal("1", service.GetYPListingsByCategoryID(1, "93101", 10, " ").Error.Number);
    }

    [Fact]
    public void NothingInRangeLeavesListingNull() {
        // The stub sends an empty array here, and the test expects the proxy to give a null
        // Listing with no Error.
        var result = service.GetYPListingsByCategoryID(2, "93117", 5, "key");
        Assert.Null(result.Error);
        Assert.Null(result.Listing);
    }

    [Fact]
    public void EndRethrowsWhenTheCallFailed() {
        // FreePort releases its port, so nothing is listening there; the test expects the
        // WebException from End, not from Begin.
        var closed = new DOTSYellowPages { Url = "http://127.0.0.1:" + StubService.FreePort() + "/" };
        var call = closed.BeginGetAllYPCategories("key", null, null);
        Assert.Throws<WebException>(() => closed.EndGetAllYPCategories(call));
    }
}
