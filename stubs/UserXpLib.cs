// Stand-in for Windows Media Center's media-status interop (UserXpLib): only the members that Zapper implements.
using System;

namespace UserXpLib
{
	public interface IMediaStatusSink
	{
		void Initialize();
		MediaStatusSession CreateSession();
	}

	public interface MediaStatusSink : IMediaStatusSink
	{
	}

	public interface IMediaStatusSession
	{
		void MediaStatusChange(Array Tags, Array Properties);
		void Close();
	}

	public interface MediaStatusSession : IMediaStatusSession
	{
	}
}
