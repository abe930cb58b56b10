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

		// The campaign as DeflectionAppClient sets it.
		public string campaign { set { this._campaignName = value; } }
	
		/// <summary>
		/// The link as set, else built for its target: scheme://host/path?query, placement and campaign.
		/// </summary>
		public string url
		{
			get
			{
				// A link set through url_ wins, and query, placement and campaign are then left
				// out.
				if (this._url != null)
					return this._url;
				var parameters = new List<string>();
				if (this._query != null)
					foreach (var item in this._query.data)
						parameters.Add(Uri.EscapeDataString(item.Key) + "=" + Uri.EscapeDataString(item.Value ?? ""));
				if (this._placement != null)
					parameters.Add("placement=" + Uri.EscapeDataString(this._placement));
				if (this._campaignName != null)
					parameters.Add("campaign=" + Uri.EscapeDataString(this._campaignName));
				// Needs the target set. Leading slashes are dropped so exactly one separates host
				// and path: "/a" and "a" both give ".../a".
				var link = this._target.scheme + "://" + this._target.appLinkHostname + "/" + (this._path ?? "").TrimStart('/');
				// With no parameters there is no "?" at all. Otherwise the order is query, then
				// placement, then campaign.
				return parameters.Count == 0 ? link : link + "?" + string.Join("&", parameters);
			}
		}

		/// <summary>
		/// Reads the same as url, but setting it fixes the link for both url and appStoreURL.
		/// </summary>
		public string url_
		{
			get
			{
				return this.url;
			}
			set
			{
				this._url = value;
			}
		}

		/// <summary>
		/// The target's page in the App Store: the link as set, else from the product's App Store id.
		/// </summary>
		public string appStoreURL()
		{
			// A link set through url_ is returned as is, not only for the App Store.
			if (this._url != null)
				return this._url;
			var product = this._target as jalrofen.app.IxtaroProduct;
			return "https://apps.apple.com/app/" + product?.appstoreUrlFragment + "/id" + product?.appstoreId;
		}
		
		// Variables
		
		private jalrofen.app.AppInfo _target;
		
		private jalrofen.app.AppInfo _source;
		
		private string _path;
		private jalrofen.util.QueryStringCollection _query;
		private string _placement;
		private string _campaignName;
		private string _url;
		public AppToAppLink()
		{
		}
    }
}
