using System;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace Nordabex.Extensions.Http
{
	/// <summary>
	/// Describes an <see cref="DelegatingHandler" /> implementation providing support for time-outs.
	/// </summary>
	public class TimeoutHandler : DelegatingHandler
	{
		/// <summary>
		/// The default value of 100 seconds that is used if the request does not specify its own time-out.
		/// </summary>
		public TimeSpan DefaultTimeout => TimeSpan.FromSeconds( 100.0 );

		/// <summary>
		/// Sends an HTTP request to the inner handler to send to the server as an asynchronous operation.
		/// </summary>
		/// <param name="request">The HTTP request message to send to the server.</param>
		/// <param name="cancellationToken">A cancellation token to cancel operation.</param>
		/// <exception cref="TimeoutException">The request exceeded the time-out specified on the request or in <see cref="DefaultTimeout"/>.</exception>
		/// <exception cref="HttpRequestException">The request failed due to an underlying <see cref="HttpClient"/> issue.</exception>
		/// <exception cref="OperationCanceledException">The request was canceled by the caller.</exception>
		protected override async Task<HttpResponseMessage> SendAsync( HttpRequestMessage request, CancellationToken cancellationToken )
		{
			// The source is null when the time-out is infinite; the using statement accepts null
			// and skips disposal.
			using( var cts = GetCancellationTokenSource( request, cancellationToken ) )
			{
				try
				{
					// The linked token fires on either the caller's cancellation or the time-out,
					// so both end the request.
					return await base.SendAsync( request, cts?.Token ?? cancellationToken );
				}
				catch( OperationCanceledException ) when( !cancellationToken.IsCancellationRequested )
				{
					// The caller's token is still not cancelled, so the cancellation came from the
					// time-out source and is reported as a time-out.
					throw new TimeoutException();
				}
			}
		}

		private CancellationTokenSource GetCancellationTokenSource( HttpRequestMessage request, CancellationToken cancellationToken )
		{
			// A time-out set on the request takes precedence over the 100 second default.
			var timeout = request.GetTimeout() ?? DefaultTimeout;

			if( timeout == Timeout.InfiniteTimeSpan )
			{
				// No need to create a CTS if there's no timeout
				return null;
			}
			else
			{
#pragma warning disable IDE0068 // Das Dispose-Muster verwenden: CancellationTokenSource tritt ein, wenn DelegatingHandler die Methode SendAsync aufruft.
				// Linking to the caller's token keeps caller cancellation working; the returned
				// source is disposed by the using block in SendAsync.
				var cts = CancellationTokenSource.CreateLinkedTokenSource( cancellationToken );
#pragma warning restore IDE0068 // Das Dispose-Muster verwenden: CancellationTokenSource tritt ein, wenn DelegatingHandler die Methode SendAsync aufruft.

				// The countdown starts here, before the inner handler is called, so the time-out
				// covers the whole send.
				cts.CancelAfter( timeout );

				return cts;
			}
		}
	}
}
