/*
 * Builds JavaScript source as strings for the editor's client side: a snippet that requests a list
 * of image URLs, and a set of functions that load images, grow a progress bar as they finish, then
 * hide the bar and show the editor. Each method writes a fixed template containing #NAME#
 * placeholders and then replaces them with the caller's strings, which are inserted verbatim into
 * the script.
 */
using System;

namespace Infragistics.WebUI.WebHtmlEditor
{
	/// <summary>
	/// Summary description for JSCode.
	/// </summary>
	internal class JSCode
	{
		public JSCode()
		{
		}
		/// <summary>
		/// IMAGELIST is pasted unchanged between square brackets, so it must already be a
		/// comma-separated list of JavaScript string literals. Setting src on each detached img
		/// element makes the browser request that URL.
		/// </summary>
		internal static string GetPreloadCode(string IMAGELIST)
		{	
			string strvSource = "" ;
			strvSource += "var pwImgList = [#IMAGELIST#];" ;
			strvSource += "\r\n" ;
			strvSource += "for(i=0;i<pwImgList.length;i++)" ;
			strvSource += "\r\n" ;
			strvSource += "{" ;
			strvSource += "\r\n" ;
			strvSource += "   var objImg = document.createElement(\"img\");" ;
			strvSource += "\r\n" ;
			strvSource += "   objImg.src = pwImgList[i];" ;
			strvSource += "\r\n" ;
			strvSource += "}" ;
			strvSource += "\r\n" ;
			// An empty IMAGELIST gives an empty array, so the loop body never runs.
			strvSource=strvSource.Replace("#IMAGELIST#", IMAGELIST);
			return strvSource;
		}

		/// <summary>
		/// clientID is concatenated directly into the cleanup function, while the other values go
		/// in through placeholder replacement at the end.
		/// </summary>
		internal static string GetProgressCode(string clientID, string EDITOR,string IFRAME,string OBJECTLIST,string IMAGELIST,string WIDTH,string VISIBLE,string PROGRESS,string TEXTAREA,string TOOLBAR,string DESIGNDIV,string HTMLDIV,string PROGRESSBAR,string USEBR,string IMAGETIMEOUT,string FOCUS)
		{
			string strvSource = "" ;
			strvSource += "var #EDITOR#_startTime = 0;" ;
			strvSource += "\r\n" ;
			strvSource += "var #EDITOR#_imageTimeout = #IMAGETIMEOUT#;" ;
			strvSource += "\r\n" ;
			strvSource += "var #EDITOR#_blockSize;" ;
			strvSource += "\r\n" ;
			strvSource += "var #EDITOR#_loaded=0;" ;
			strvSource += "\r\n" ;
			strvSource += "var #EDITOR#_images = new Array();" ;
			strvSource += "\r\n" ;
			strvSource += "function #EDITOR#_LoadImages(initObjects, initImages)" ;
			strvSource += "\r\n" ;
			strvSource += "{" ;
			strvSource += "\r\n" ;
			// Each finished image adds blockSize to the bar's width. For example, WIDTH 200 with 4
			// images gives blockSize 50, so the width reaches 150 after three images.
			strvSource += "   #EDITOR#_blockSize=#WIDTH#/(initImages.length);" ;
			strvSource += "\r\n" ;
			strvSource += "   #EDITOR#_imageNames = initImages;" ;
			strvSource += "\r\n" ;
			strvSource += "   for(var i=0; i<initObjects.length; i++)" ;
			strvSource += "\r\n" ;
			strvSource += "   {" ;
			strvSource += "\r\n" ;
			// startTime is reset on every pass, so the timeout in UpdateProgress is measured from
			// when the last image in the loop was started.
			strvSource += "      #EDITOR#_startTime = new Date().getTime();" ;
			strvSource += "\r\n" ;
			// A non-empty id reuses the page element returned by iged_el: it is hidden until
			// cleanup and given its src. An empty id instead gets a new detached img that only
			// loads the image.
			strvSource += "      if(initObjects[i] != \"\")" ;
			strvSource += "\r\n" ;
			strvSource += "      {" ;
			strvSource += "\r\n" ;
			strvSource += "         var objImg = iged_el(initObjects[i]);" ;
			strvSource += "\r\n" ;
			strvSource += "         objImg.style.visibility = 'hidden'" ;
			strvSource += "\r\n" ;
			strvSource += "         objImg.src = initImages[i];" ;
			strvSource += "\r\n" ;
			strvSource += "         #EDITOR#_images[i] = objImg;" ;
			strvSource += "\r\n" ;
			strvSource += "      } " ;
			strvSource += "\r\n" ;
			strvSource += "      else" ;
			strvSource += "\r\n" ;
			strvSource += "      {" ;
			strvSource += "\r\n" ;
			strvSource += "         var objImg = document.createElement(\"img\");" ;
			strvSource += "\r\n" ;
			strvSource += "         objImg.src = initImages[i];" ;
			strvSource += "\r\n" ;
			strvSource += "         #EDITOR#_images[i] = objImg;" ;
			strvSource += "\r\n" ;
			strvSource += "      }" ;
			strvSource += "\r\n" ;
			// The checks are staggered 100 ms apart per index, so image 3 is first checked after
			// 300 ms.
			strvSource += "      setTimeout('#EDITOR#_UpdateProgress('+i+')' ,i*100);" ;
			strvSource += "\r\n" ;
			strvSource += "   }" ;
			strvSource += "\r\n" ;
			strvSource += "}" ;
			strvSource += "\r\n" ;
			strvSource += "function #EDITOR#_UpdateProgress(index)" ;
			strvSource += "\r\n" ;
			strvSource += "{" ;
			strvSource += "\r\n" ;
			// An image counts as loaded once it is complete or once the timeout has passed, so
			// slow images cannot stall the bar.
			strvSource += "   if(#EDITOR#_images[index].complete || (new Date().getTime() - #EDITOR#_startTime) > #EDITOR#_imageTimeout)" ;
			strvSource += "\r\n" ;
			strvSource += "   {" ;
			strvSource += "\r\n" ;
			strvSource += "      #EDITOR#_loaded++;" ;
			strvSource += "\r\n" ;
			strvSource += "      try" ;
			strvSource += "\r\n" ;
			strvSource += "      {" ;
			strvSource += "\r\n" ;
			strvSource += "\t\t#EDITOR#_percentage.style.width = #EDITOR#_blockSize*#EDITOR#_loaded;" ;
			strvSource += "\r\n" ;
			strvSource += "\t  }" ;
			strvSource += "\r\n" ;
			strvSource += "\t  catch(err){}" ;
			strvSource += "\r\n" ;
			// Cleanup runs 400 ms after the count reaches the number of image names.
			strvSource += "      if(#EDITOR#_loaded>=#EDITOR#_imageNames.length)setTimeout('#EDITOR#_ProgressCleanup()', 400);" ;
			strvSource += "\r\n" ;
			strvSource += "   }" ;
			strvSource += "\r\n" ;
			strvSource += "   else" ;
			strvSource += "\r\n" ;
			// Images that are not finished are polled again every 100 ms.
			strvSource += "      setTimeout('#EDITOR#_UpdateProgress('+index+')', 100);" ;
			strvSource += "\r\n" ;
			strvSource += "}" ;
			strvSource += "\r\n" ;
			strvSource += "function #EDITOR#_ProgressCleanup()" ;
			strvSource += "\r\n" ;
			strvSource += "{" ;
			strvSource += "\r\n" ;
			strvSource += "   #PROGRESSBAR#.style.display='none';" ;
			strvSource += "\r\n" ;
			strvSource += "   for(var i = 0; i<#EDITOR#_images.length; i++)" ;
			strvSource += "\r\n" ;
			strvSource += "      #EDITOR#_images[i].style.visibility = 'visible';" ;
			strvSource += "\r\n" ;
			// The cleanup step shows the element named by clientID and also reveals the images
			// that were hidden while loading.
			strvSource += "   " + clientID + ".style.display='';" ;
			strvSource += "\r\n"; 
			// FOCUS is inserted as raw script text, so it must be a JavaScript boolean expression.
			strvSource += "   if(#FOCUS#) #IFRAME#.focus();" ;
			strvSource += "\r\n" ;
			strvSource += "}" ;
			strvSource += "\r\n";
			// The replacements run in this order over the text built so far, so a value containing
			// a later placeholder would also be replaced.
			strvSource=strvSource.Replace("#EDITOR#", EDITOR);
			strvSource=strvSource.Replace("#IFRAME#", IFRAME);
			strvSource=strvSource.Replace("#OBJECTLIST#", OBJECTLIST);
			strvSource=strvSource.Replace("#IMAGELIST#", IMAGELIST);
			strvSource=strvSource.Replace("#WIDTH#", WIDTH);
			strvSource=strvSource.Replace("#VISIBLE#", VISIBLE);
			strvSource=strvSource.Replace("#PROGRESS#", PROGRESS);
			strvSource=strvSource.Replace("#TEXTAREA#", TEXTAREA);
			strvSource=strvSource.Replace("#TOOLBAR#", TOOLBAR);
			strvSource=strvSource.Replace("#DESIGNDIV#", DESIGNDIV);
			strvSource=strvSource.Replace("#HTMLDIV#", HTMLDIV);
			strvSource=strvSource.Replace("#PROGRESSBAR#", PROGRESSBAR);
			strvSource=strvSource.Replace("#USEBR#", USEBR);
			strvSource=strvSource.Replace("#IMAGETIMEOUT#", IMAGETIMEOUT);
			strvSource=strvSource.Replace("#FOCUS#", FOCUS);
			return strvSource;
		}
	}
}
