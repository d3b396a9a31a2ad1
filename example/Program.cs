/*
 * Command-line client for the Yellow Pages web service: it builds a DOTSYellowPages proxy for the
 * URL in args[0], passes the licence key in args[1] to every call, and picks one of three
 * operations from args[2]. Results go to standard output and errors to standard error. The exit
 * code is 0 on success, 1 when the service reports an Err, and 2 for bad arguments.
 */
using System;
using People_Anyplace.net.serviceobjects.ws2;

static class Program {
    static int Main(string[] args) {
        int id, radius;
        if (args.Length < 3) {
            return Usage();
        }
        var service = new DOTSYellowPages { Url = args[0] };
        // Each branch checks the exact argument count and parses numbers with TryParse, so extra,
        // missing or non-numeric arguments fall through to Usage.
        if (args[2] == "categories" && args.Length == 3) {
            var result = service.GetAllYPCategories(args[1]);
            if (result.Error != null) {
                return Fail(result.Error);
            }
            // A null Category array is treated as empty, so nothing is printed and the exit code
            // is still 0.
            Array.ForEach(result.Category ?? new Category[0], Print);
        } else if (args[2] == "category" && args.Length == 4 && int.TryParse(args[3], out id)) {
            var category = service.GetYPCategoryByID(id, args[1]);
            if (category.Error != null) {
                return Fail(category.Error);
            }
            Print(category);
        } else if (args[2] == "listings" && args.Length == 6 && int.TryParse(args[3], out id) && int.TryParse(args[5], out radius)) {
            // The proxy's argument order differs from the command line's: for "listings 1 93101
            // 10", id is 1, args[4] "93101" is the postal code and radius is 10.
            var result = service.GetYPListingsByCategoryID(id, args[4], radius, args[1]);
            if (result.Error != null) {
                return Fail(result.Error);
            }
            // A null Listing with no Error means nothing matched, which counts as success.
            if (result.Listing == null) {
                Console.WriteLine("No listings found.");
                return 0;
            }
            foreach (var l in result.Listing) {
                Console.WriteLine(string.Join(", ", l.CompanyName, l.Address, l.City, l.State, l.Zip, l.Phone, l.Latitude, l.Longitude));
            }
        } else {
            return Usage();
        }
        return 0;
    }

    static void Print(Category category) {
        Console.WriteLine(category.CategoryID + "  " + category.Name);
    }

    static int Fail(Err error) {
        Console.Error.WriteLine("Error " + error.Number + ": " + error.Desc + " (" + error.Location + ")");
        return 1;
    }

    static int Usage() {
        Console.Error.WriteLine("usage: Example.exe <service-url> <licence-key> categories | category <id> | listings <category-id> <postal-code> <radius-miles>");
        return 2;
    }
}
