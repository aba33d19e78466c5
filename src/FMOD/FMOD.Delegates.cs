using System;
using FMOD;

namespace FMOD
{
	/*
        [DEFINE] 
        [
            [NAME] 
            CHANNEL_CALLBACK
        
            [DESCRIPTION]   
            These definitions describe callback types that occur on a channel.
    
            [REMARKS]
       
            [SEE_ALSO]
            Channel::setCallback
            CHANNEL_CALLBACKTYPE
        ]
      */
	public delegate RESULT				CHANNEL_CALLBACK	  (IntPtr channelraw, CHANNEL_CALLBACKTYPE type, int command, uint commanddata1, uint commanddata2);
}
