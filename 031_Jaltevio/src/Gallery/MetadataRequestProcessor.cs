using Jaltevio.System;

namespace Jaltevio.Gallery
{
    /// <summary>
    ///<para lang="en">
    ///This is the default request processor used for image metadata
    ///requests. It simply allows processing in the same thread (blocking
    ///the caller).
    ///</para>
    ///<para lang="de">
    ///</para>
    ///</summary>
    public class MetadataRequestProcessor
    {
        /// <summary>
        ///<para lang="en">
        ///Process the metadata request in the background. The method has
        ///full control over the loading operation, including scheduling
        ///the operation, doing time-sliced loading etc. The method needs
        ///to guarantee that the OnLoaded method will be called when the
        ///data is loaded, and not call it before that time.
        ///</para>
        ///<para lang="de">
        ///</para>
        ///</summary>
        public virtual void RequestLoad(object item, ImageMetadata missingMetadata,
            BackgroundLoadMetadataHandler bgLoadMethod,
            MetadataLoadedHandler onLoadedMethod)
        {
            // Loading runs on the caller's thread, and OnLoaded follows only after loading has
            // returned, which meets the ordering the contract asks for.
            bgLoadMethod(missingMetadata);
            onLoadedMethod(missingMetadata);
        }

        /// <summary>
        ///<para lang="en">
        ///Removes any prior request for the given item for which it has been
        ///determined that it is possible to remove a request without canceling
        ///all other requests.
        ///</para>
        ///<para lang="de">
        ///</para>
        ///</summary>
        public virtual void RemovePendingJobs(object item)
        {
        }

        /// <summary>
        ///<para lang="en">
        ///Clears all pending requests (when a full reload is desired).
        ///</para>
        ///<para lang="de">
        ///</para>
        ///</summary>
        public virtual void ClearPendingJobs()
        {
        }
    }
}
