/*
 * Exports the active scaffolding for the MTX plugin inside SketchUp and then launches SketchUp.
 * The newest SketchUp year found in the machine registry selects the per-user plugin folder in
 * roaming application data. ExportModel renders the whole project there as text, ExportSlices
 * writes bay, front and level coordinates to a second file, and StartSketchUp runs the installed
 * executable with a Ruby startup script. If SketchUp is missing at either lookup, a UserException
 * is raised.
 */
#region Using directives

using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text.RegularExpressions;
using Microsoft.Win32;
using BrabeVex.Exceptions;
using BrabeVex.RendererServices;

#endregion

namespace BrabeVex.Commands
{
    [HelpString( "Exporte le modèle vers le logiciel MTX." )]
    internal class MtxExportCommand : ICommand
    {
        #region Constants

        private const string SKETCHUP_SUB_KEY_PATH = @"SOFTWARE\SketchUp";

        #endregion

        #region Public methods

        public void Execute()
        {
            if( Application.ProjectManager.ActiveProject == null )
                throw new CommandException( "Aucun projet ouvert.", "MtxExportCommand" );

            // FindSketchUpVersion returns 0 when it finds no usable install, and this check runs
            // before any file is written.
            int sketchUpVersion = FindSketchUpVersion();
            if( sketchUpVersion == 0 )
                throw new UserException( "SketchUp n'a pas été trouvé sur cet ordinateur." );

            // The steps run in this order: ExportModel creates the MTX folder that ExportSlices
            // writes into, and a failing step stops the later ones.
            ExportModel( sketchUpVersion );
            ExportSlices( sketchUpVersion );
            StartSketchUp();
        }

        #endregion

        /// <summary>
        /// For version 2016, the file is PV_export_SKP.txt under SketchUp\SketchUp
        /// 2016\SketchUp\Plugins\MTX in the roaming application data folder.
        /// </summary>
        private static void ExportModel( int sketchUpVersion )
        {
            // Only the file's directory is created below; the file itself is written by the target.
            string filePath = Path.Combine( Environment.GetFolderPath( Environment.SpecialFolder.ApplicationData ), string.Format( "SketchUp\\SketchUp {0}\\SketchUp\\Plugins\\MTX\\PV_export_SKP.txt", sketchUpVersion ) );
            Directory.CreateDirectory( Path.GetDirectoryName( filePath ) );

            Project project = Application.ProjectManager.ActiveProject;
            using( TextRenderTarget target = new TextRenderTarget( filePath ) )
            {
                ScaffoldingRenderer renderer = new ScaffoldingRenderer( project );
                renderer.RenderTo( target );
            }
        }

        private static void ExportSlices( int sketchUpVersion )
        {
            // No directory is created here; the method depends on ExportModel having already
            // created the same MTX folder.
            string filePath = Path.Combine( Environment.GetFolderPath( Environment.SpecialFolder.ApplicationData ), string.Format( "SketchUp\\SketchUp {0}\\SketchUp\\Plugins\\MTX\\MTX_ImportBrabeVex_plans.txt", sketchUpVersion ) );
            // The file gets four lines: bay X positions, two front positions, level heights and a
            // final constant 0.4. StreamWriter overwrites any earlier file.
            using( StreamWriter writer = new StreamWriter( filePath ) )
            {
                Scaffolding scaffolding = Application.ProjectManager.ActiveProject.Scaffoldings[ 0 ];

                // Bays
                {
                    ChildItemCollection<Scaffolding, BaySide> baysSides = scaffolding.BaysSides;
                    string[] bayXsStrings = new string[ baysSides.Count ];
                    for( int i = 0; i < baysSides.Count; i++ )
                    {
                        BaySide baySide = baysSides[ i ];
                        // InvariantCulture keeps a dot as the decimal separator whatever the
                        // user's locale, e.g. 2.5 rather than 2,5.
                        bayXsStrings[ i ] = baySide.PointOn.X.ToString( CultureInfo.InvariantCulture );
                    }

                    writer.WriteLine( string.Join( " ", bayXsStrings ) );
                }

                // Fronts (poteaux extérieurs)
                {
                    // Metrix100 (1 m wide) scaffoldings get a front at -1.0, all others at -0.7; the
                    // second front is always 0.
                    double firstScaffoldingFront = scaffolding.Type == EquipmentTypeEnum.Metrix100 ? -1.0 : -0.7;

                    string[] frontsStrings = new string[] { firstScaffoldingFront.ToString( CultureInfo.InvariantCulture ), "0" };
                    writer.WriteLine( string.Join( " ", frontsStrings ) );
                }

                // Levels
                {
                    // There is one extra slot because the ground height 0 is written first.
                    string[] levelZsStrings = new string[ scaffolding.Levels.Length + 1 ];
                    levelZsStrings[ 0 ] = 0.ToString( CultureInfo.InvariantCulture );
                    for( int i = 0; i < scaffolding.Levels.Length; i++ )
                    {
                        // Each Levels entry is added to FirstLevelZ in metres, e.g. 0.5 plus 2
                        // gives 2.5.
                        decimal levelHeight = scaffolding.FirstLevelZ.Meter + scaffolding.Levels[ i ];
                        // "0.####" keeps up to four decimals and drops trailing zeros, e.g. 2.50
                        // prints as 2.5.
                        levelZsStrings[ i + 1 ] = levelHeight.ToString( "0.####", CultureInfo.InvariantCulture );
                    }

                    writer.WriteLine( string.Join( " ", levelZsStrings ) );
                }

                writer.WriteLine( 0.4.ToString( CultureInfo.InvariantCulture ) );
            }
        }

        #region Private methods

        /// <summary>
        /// Returns null when the SketchUp key is absent, when no subkey matches the version
        /// pattern, or when no install location is stored.
        /// </summary>
        private static string FindSketchUpInstallLocation()
        {
            using RegistryKey sketchUpKey = Registry.LocalMachine.OpenSubKey( SKETCHUP_SUB_KEY_PATH );
            if( sketchUpKey == null )
                return null; // not found

            int latestVersion = GetLatestVersion( sketchUpKey );
            if( latestVersion == 0 )
                return null; // not found
            else
            {
                // The empty value name reads the default value of the InstallLocation key;
                // GetValue returns the null default when the key or value does not exist.
                return ( string )Registry.GetValue( string.Format( @"HKEY_LOCAL_MACHINE\SOFTWARE\SketchUp\SketchUp {0}\InstallLocation", latestVersion ), "", null );
            }
        }

        private static int FindSketchUpVersion()
        {
            using RegistryKey sketchUpKey = Registry.LocalMachine.OpenSubKey( SKETCHUP_SUB_KEY_PATH );
            if( sketchUpKey == null )
                return 0;

            return GetLatestVersion( sketchUpKey );
        }

        private static int GetLatestVersion( RegistryKey sketchUpKey )
        {
            string[] sketchUpInstalls = sketchUpKey.GetSubKeyNames();
            // Only names that are exactly SketchUp followed by four digits count; other subkeys
            // are skipped.
            Regex sketchUpRegex = new Regex( @"^SketchUp ([0-9]{4})$" ); // e.g. "SketchUp 2016"
            int latestVersion = 0;
            foreach( string sketchUpName in sketchUpInstalls )
            {
                Match match = sketchUpRegex.Match( sketchUpName );
                if( !match.Success )
                    continue;

                // Four ASCII digits always parse, and the largest wins, e.g. SketchUp 2016 and
                // SketchUp 2019 give 2019.
                int version = int.Parse( match.Groups[ 1 ].Captures[ 0 ].Value );
                if( version > latestVersion )
                    latestVersion = version;
            }

            return latestVersion;
        }

        /// <summary>
        /// Looks up the registry again, then quotes the script path so that a folder with spaces
        /// still reaches SketchUp as a single argument.
        /// </summary>
        private static void StartSketchUp()
        {
            string sketchUpInstallLocation = FindSketchUpInstallLocation();
            if( sketchUpInstallLocation == null )
                throw new UserException( "SketchUp n'a pas été trouvé sur cet ordinateur." );

            string exePath = Path.Combine( sketchUpInstallLocation, "SketchUp.exe" );
            try
            {
                string localFolderForExe = Path.GetDirectoryName( Assembly.GetExecutingAssembly().Location );
                string mtxImportScriptFilePath = Path.Combine( localFolderForExe, "ImportBrabeVex.rb" );
                Process.Start( exePath, "-RubyStartup \"" + mtxImportScriptFilePath + "\"" );
            }
            catch( Win32Exception ex )
            {
                // Keeps the Win32Exception, e.g. for a SketchUp.exe missing from the stored
                // folder, as the inner exception.
                throw new UserException( "SketchUp ne peut pas être démarré.", ex );
            }
        }

        #endregion
    }
}
