using System;
using System.Collections.Generic;

namespace jalrofen.view
{
	/// <summary>
	/// Link used for cross referral.
	/// </summary>
    internal class AppToAppLink
    {
        public jalrofen.app.AppInfo target
        {
            set          
			{
				this._target = value;
			}
        }
				
        public jalrofen.app.AppInfo source
        {
            set          
			{
				this._source = value;
			}
        }
				
        public string path
        {
            set          
			{
				this._path = value;
			}
        }
				
        public jalrofen.util.QueryStringCollection query
        {
            set          
			{
				this._query = value;
			}
        }
				
        public string placement
        {
            set          
			{
				this._placement = value;
			}
        }
				
        public string campaignName
        {
            set          
			{
				this._campaignName = value;
			}
        }
	
		public string url
		{
			get;
		}
		
		// Variables
		
		private jalrofen.app.AppInfo _target;
		
		private jalrofen.app.AppInfo _source;
		
		private string _path;
		private jalrofen.util.QueryStringCollection _query;
		private string _placement;
		private string _campaignName;
		public AppToAppLink()
		{
		}
    }
}
