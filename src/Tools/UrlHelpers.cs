using System;

namespace Fresher.TinySiteWatcherSE.Tools
{
  public static class UrlHelpers
  {
	  internal static string ExtractDomainNameFromURL(string url)
		{
		  // A bare host gets a scheme so that Uri can parse it. A null url throws here, and an
		  // unparseable one throws UriFormatException below.
		  if(!url.Contains("://"))
		  {
		    url = "http://" + url;
		  }
      
      var uri = new Uri(url);
      
      return uri.Host;
		}

    public static string TidyUrl(string url)
    {
      if (url.Length > 0)
      {
        var result = url.ToLower();
        result = result.Replace("http://", string.Empty);
		    result = result.Replace("https://", string.Empty);
        
        try
        {
          result = new Uri(url).Host;
        }
        catch
        {
          // doesn't matter if it is an invalid url at this point, we're just showing what we think it should be tidied to
        }

        if (result.StartsWith("www."))
        {
          result = result.Substring(4);
        }

        while (result.EndsWith("/"))
        {
          result = result.Substring(0, result.Length - 1);
        }

        return result;
      }
      
      return string.Empty;
    }
  }
}
