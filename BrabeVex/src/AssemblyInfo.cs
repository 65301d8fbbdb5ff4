using System;
using System.Reflection;

// Les informations générales relatives à un assembly dépendent de 
// l'ensemble d'attributs suivant. Changez les valeurs de ces attributs pour modifier les informations
// associées à un assembly.
[assembly: AssemblyTitle("BrabeVex")]
[assembly: AssemblyDescription("BrabeVex")]
[assembly: AssemblyConfiguration("")]
[assembly: AssemblyCompany("Northwind Studio")]
[assembly: AssemblyProduct("BrabeVex")]
[assembly: AssemblyCopyright("Copyright © Northwind Studio 2016")]
[assembly: AssemblyTrademark("")]
[assembly: AssemblyCulture("")]

// Version en .NET 4.0 :
[assembly: AssemblyVersion("3.22.8663.32254")]
