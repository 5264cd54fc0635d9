/*
 * Parses the command-line options, optionally reparses from a response file, chooses a member
 * filter, then prints each error that FindMissingDocs reports for the root path, one per line.
 */
using System;
using Unity.Options;
using Unity.XmlDoc.Filter;
using Unity.XmlDoc.Filter.Common;

namespace Unity.XmlDoc.FindMissingDocs.Driver
{
    public class Program
    {
        /// <summary>
        /// Main reads these static fields only after OptionsParser.Prepare has run on them.
        /// </summary>
        [ProgramOptions]
        internal class DriverOptions
        {
            public static string RootPath;

            public static string[] ExcludedPaths;

            public static string[] Defines;

            [HelpDetails("(docFx) filter.yml instructs FindMissingDocs to ignore intentionally undocumented members")]
            public static string PathToFilterYaml;

            [HelpDetails("File containing extra command line parameters. Parameters listed in this file will overwrite the value given on the command line.")]
            public static string ResponseFile;
        }

        internal static void Main(string[] args)
        {
            // Help is checked before any parsing, so a help request returns without reading other
            // options.
            if (OptionsParser.HelpRequested(args))
            {
                OptionsParser.DisplayHelp(typeof(Program).Assembly);
                return;
            }

            OptionsParser.Prepare(args, typeof(Program).Assembly);
            // The response file is parsed after the command line, so its values overwrite the
            // command-line ones.
            if (!string.IsNullOrEmpty(DriverOptions.ResponseFile)) OptionsParser.PrepareFromFile(DriverOptions.ResponseFile, typeof(Program).Assembly);

            IFilterProvider filterProvider = !string.IsNullOrEmpty(DriverOptions.PathToFilterYaml) ? new FilterYaml(DriverOptions.PathToFilterYaml) : new PassThroughFilter();
            var errors = FindMissingDocs.ComputeErrorsForTypesIn(DriverOptions.RootPath, DriverOptions.ExcludedPaths, DriverOptions.Defines, filterProvider);

            foreach (var error in errors)
                Console.WriteLine(error);
        }
    }
}
