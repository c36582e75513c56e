using System;
using MzServiceTickerBusiness;
using MzServiceTickerModel;

// A caller of the business layer: creates a user, authenticates it, creates and lists tickets.
UserManager userManager = new UserManager();
User user = userManager.Create(new User { Username = "user-" + Guid.NewGuid(), Password = "secret", Enabled = true }, null);
Console.WriteLine($"Created user {user.Id} {user.Username}, by {user.CreatedBy} at {user.CreateDateTime}");

string errorMessage;
User authenticated = userManager.Authenticate(user.Username, "wrong", out errorMessage);
Console.WriteLine($"Wrong password: {(authenticated == null ? "refused" : "accepted")}: {errorMessage}");
authenticated = userManager.Authenticate(user.Username, "secret", out errorMessage);
Console.WriteLine($"Right password: {(authenticated == null ? "refused" : "accepted")}, last logon {authenticated?.LastLogon}");

TicketManager ticketManager = new TicketManager();
ticketManager.Create(new Ticket(), user.Username);
foreach (Ticket ticket in ticketManager.List())
    Console.WriteLine($"Ticket {ticket.Id}, created by {ticket.CreatedBy} at {ticket.CreateDateTime}");
