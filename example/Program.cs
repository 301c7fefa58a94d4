/*
 * Takes a blacklist zone and then addresses or host names from the command line. Each item that
 * passes ValidateIpAddress gets routability, reverse lookup and blacklist output. Any other item
 * is treated as a host name and gets forward lookup and blacklist output. The machine's external
 * address is printed last.
 */
using System;
using Allador.Net;

// Shows every public call of the library on the items of its command line.
if (args.Length < 2) {
    Console.WriteLine("usage: Example <blacklist zone> <address or host name>...");
    // Exits with code 1 when the zone or every item is missing.
    return 1;
}
var sZone = args[0];
for (var i = 1; i < args.Length; i++) {
    var sItem = args[i];
    if (CIpHelper.ValidateIpAddress(sItem)) {
        Console.WriteLine("{0}: IsRoutable {1}", sItem, CIpHelper.IsRoutable(sItem));
        Console.WriteLine("{0}: GetHostnameFromIp {1}", sItem, CDnsLookup.GetHostnameFromIp(sItem));
        Console.WriteLine("{0}: LookupIpAddress {1}", sItem, CDnsLookup.LookupIpAddress(sItem, sZone));
    } else {
        Console.WriteLine("{0}: GetIpFromHostname {1}", sItem, CDnsLookup.GetIpFromHostname(sItem));
        Console.WriteLine("{0}: LookupHostname {1}", sItem, CDnsLookup.LookupHostname(sItem, sZone));
    }
}
// Runs once after all items, even when every lookup failed.
Console.WriteLine("GetMyExternalIp: {0}", CIpHelper.GetMyExternalIp());
return 0;
