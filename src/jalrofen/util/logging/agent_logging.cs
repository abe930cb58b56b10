/*
 * Defines a flat, mutable log record made only of get/set auto-properties, where most members are
 * reference types or nullable so an entry can leave unrelated fields null.
 */
using System;
using Newtonsoft.Json;

namespace jalrofen.util.logging
{
    /// <summary>
    /// The struct has no access modifier, so it is internal to its assembly, and it is copied on
    /// assignment.
    /// </summary>
    struct log_entry
    {
        public string service { get; set; }
        public string version { get; set; }
        public long? timestamp { get; set; }
        public string date { get; set; }
        public string level { get; set; }
        public string ip { get; set; }
        public string url { get; set; }
        public string method { get; set; }
        public string state { get; set; }
        public string status { get; set; }
        public string agent { get; set; }
        public string message { get; set; }
        public object data { get; set; }
        public string error_message { get; set; }
        public string error_stack { get; set; }
        // To be deprecated
        [Obsolete] public long? span { get; set; }

        /// <summary>
        /// Unlike span above, whose [Obsolete] attribute makes the compiler warn at every use, time
        /// holds a fractional double.
        /// </summary>
        public double? time { get; set; }
        public long? received { get; set; }
        public long? sent { get; set; }
        public long? priorityBacklog { get; set; }
        public long? backlog { get; set; }
        public long? volume { get; set; }
        public long? upsert { get; set; }
        public string partition { get; set; }
        public string country { get; set; }
        public string locale { get; set; }
        public int? characters { get; set; }
        public string ixtaro_code { get; set; }
        public string algo { get; set; }
        public int? iteration { get; set; }
        public double? score { get; set; }
        public int? true_positives { get; set; }
        public int? false_positives { get; set; }
        public int? false_negatives { get; set; }
        public int? true_negatives { get; set; }
        public int? cover { get; set; }
        public int? raw_cover { get; set; }
        /// <summary>
        /// seconds is the only value-type member that is not nullable, so it holds 0 rather than
        /// null whenever it is not set.
        /// </summary>
        public decimal seconds { get; set; }
        public long? memory { get; set; }
    }

}
