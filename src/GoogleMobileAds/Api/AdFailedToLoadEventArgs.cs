/*
 * Event data holding the message reported when an ad fails to load.
 */
namespace GoogleMobileAds.Api{using System;public class AdFailedToLoadEventArgs:EventArgs{
#region Public Fields
public string Message{get;set;}
#endregion Public Fields
}}
