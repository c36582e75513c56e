/*
 * Runs the business layer end to end against the configured database and prints each result. It
 * creates a user with a random username and tries to log it on, first with a wrong password and
 * then with the right one. It then creates and lists tickets, stores two readings of one random
 * tag five minutes apart, and prints that tag's report.
 */
using System;
using System.Linq;
using MzServiceTickerBusiness;
using MzServiceTickerBusiness.ReportData;
using MzServiceTickerBusiness.ReportManager;
using MzServiceTickerModel;

// A caller of the business layer: creates a user, authenticates it, creates and lists tickets,
// stores two RFID readings and prints their report.
UserManager userManager = new UserManager();
User user = userManager.Create(new User { Username = "user-" + Guid.NewGuid(), Password = "secret", Enabled = true }, null);
Console.WriteLine($"Created user {user.Id} {user.Username}, by {user.CreatedBy} at {user.CreateDateTime}");

string errorMessage;
// A refused logon returns null and puts the reason in errorMessage.
User authenticated = userManager.Authenticate(user.Username, "wrong", out errorMessage);
Console.WriteLine($"Wrong password: {(authenticated == null ? "refused" : "accepted")}: {errorMessage}");
authenticated = userManager.Authenticate(user.Username, "secret", out errorMessage);
// The ?. keeps this line from throwing if the right password is refused as well.
Console.WriteLine($"Right password: {(authenticated == null ? "refused" : "accepted")}, last logon {authenticated?.LastLogon}");

TicketManager ticketManager = new TicketManager();
ticketManager.Create(new Ticket(), user.Username);
foreach (Ticket ticket in ticketManager.List())
    Console.WriteLine($"Ticket {ticket.Id}, created by {ticket.CreatedBy} at {ticket.CreateDateTime}");

BusinessManager<Track> trackManager = new BusinessManager<Track>();
string tag = "TAG-" + Guid.NewGuid();
// The first reading is dated five minutes earlier, so it comes first in the time-ordered report.
trackManager.Create(new Track { RfidTagSerial = tag, RfidCollPointId = 1, TrackedAssetId = 7, TrackDateTime = DateTime.Now.AddMinutes(-5) }, user.Username);
trackManager.Create(new Track { RfidTagSerial = tag, RfidCollPointId = 2, TrackedAssetId = 7, TrackDateTime = DateTime.Now }, user.Username);
// The two nulls put no start or end bound on the readings.
ReportTable report = new TrackPerRfidTagManager().GetReport(tag, null, null);
Console.WriteLine(report.Title);
// The header row prints before the body rows, each as its cell values joined by " | ".
foreach (ReportRow row in report.THead.Concat(report.TBody))
    Console.WriteLine(string.Join(" | ", row.Cells.Select(c => c.CellValue)));
