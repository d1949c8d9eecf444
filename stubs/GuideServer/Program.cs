// Stand-in for the TV guide service: answers each GET with the guide, each channel's programme now and
// next worked out at that moment from a schedule file of start times ("HH:mm") over one day that repeats.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.Json;

namespace Myapp
{
	static class GuideServer
	{
		class Schedule
		{
			public string Channel { get; set; }
			public string Category { get; set; }
			public SortedDictionary<string, string> Programmes { get; set; }
		}

		static void Main(string[] args)
		{
			var schedule = JsonSerializer.Deserialize<List<Schedule>>(File.ReadAllText(args[0]));
			var listener = new HttpListener();
			// On 127.0.0.1, answering the app's default address, localhost, too.
			foreach (var host in new[] { "127.0.0.1", "localhost" })
				listener.Prefixes.Add("http://" + host + ":" + (args.Length > 1 ? args[1] : "5080") + "/");
			listener.Start();
			Console.WriteLine("Serving the guide at " + listener.Prefixes.First());
			while (true)
			{
				var context = listener.GetContext();
				var body = Encoding.UTF8.GetBytes(JsonSerializer.Serialize(Guide(schedule, DateTime.Now.ToString("HH:mm"))));
				context.Response.ContentType = "application/json";
				context.Response.OutputStream.Write(body, 0, body.Length);
				context.Response.Close();
			}
		}

		// Now is the programme that started last at or before the time, the day's last one before the first
		// start; Next is the one after it, the day's first one after the last.
		static IEnumerable<object> Guide(List<Schedule> schedule, string time) =>
			schedule.Select(c =>
			{
				var starts = c.Programmes.Keys.ToList();
				var now = starts.FindLastIndex(s => string.CompareOrdinal(s, time) <= 0);
				if (now < 0)
					now = starts.Count - 1;
				return new { c.Channel, c.Category, Now = c.Programmes[starts[now]], Next = c.Programmes[starts[(now + 1) % starts.Count]] };
			});
	}
}
