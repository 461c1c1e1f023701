/*
 * timeBlock is one schedule session, and Stage is a named list of sessions. The constructor parses
 * start and end as times on one fixed date, so only the time of day matters; 14:30, for example,
 * becomes 14:30 on that date.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

namespace ZalnoMex
{
	public class timeBlock
	{

		public string name;
		public string moment;
		public string description; 
		public string content; 

		public DateTime startTime;
		public DateTime stopTime;
		public byte[] image;
		public string imageUrl;

		public string title;
		public string subject;
		public string insta;
		public string facebook;
		public string url;
		public string stage;

		public timeBlock(string name,string start,string end)
		{
			this.name = name;

			startTime = DateTime.Parse("6/22/2009 " + start, CultureInfo.InvariantCulture);
			stopTime = DateTime.Parse("6/22/2009 " + end, CultureInfo.InvariantCulture);

		}



	}
	public class Stage
	{
		public string name;
		public List<timeBlock> timeblocks; 
        public Stage(string name,List<timeBlock> blocks)
        {
			this.name = name;
			// Keeps the given list itself, so later changes to that list show in the Stage.
			timeblocks = blocks;
        }
	}
}
