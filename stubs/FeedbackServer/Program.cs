// Stand-in for the game's feedback server: answers GET /feedback/v1/feedback and prints each feedback.
WebApplication app = WebApplication.Create(args);
app.MapGet("/feedback/v1/feedback", (string g, string p, string t, string f) => Console.WriteLine("Feedback for game " + g + ", promotion " + p + ", test " + t + ": " + f));
app.Run();
