/*
 * Decodes Speex frames into mono 8000 Hz audio. Each call builds a fresh decoder and feeds it
 * every frame in order, so decoder state carries from frame to frame but not between calls.
 * Decoded samples are in 16-bit range and are divided by Int16.MaxValue to get Unity floats;
 * GetClip then wraps them in an AudioClip.
 */
using UnityEngine;
using System;
using Speex;

namespace UnitySpeex{
	public class ClipDecoder{
		
		private SpeexFrame[] mFrames;
		
		public ClipDecoder(SpeexFrame[] frames){
			mFrames = frames;
		}
		
		public SpeexFrame[] Frames{
			get{return mFrames;}
		}
		
		public float[] GetFloatData(){
						
			SpeexDecoder speexDecoder= new SpeexDecoder();
			speexDecoder.init(0,8000,1,false);
			
			
			int pos =0;
			int procSize = 0;
			// Room for 160 samples per frame, so 3 frames give 480 floats; frames that decode to
			// fewer leave zeros at the end.
			float[] dats = new float[Frames.Length * 160];
			float[] proc = new float[160];
			
			for(int i = 0; i < Frames.Length; i++){
				
				speexDecoder.processData(Frames[i].Data,0,Frames[i].Size);
				procSize = speexDecoder.getProcessedDataSize();
				speexDecoder.getProcessedData(proc,0);
				// Copies only what this frame produced, and pos advances by the same amount.
				Array.Copy(proc,0,dats,pos,procSize);
				
				pos += procSize;
			}
			
			for(int i = 0; i < dats.Length ; i++){
				// Maps 16-bit range to Unity's range: 16383.5 becomes 0.5.
				dats[i] = dats[i] / (float)Int16.MaxValue;
			}		
			
			return dats;
		}
		
		public AudioClip GetClip(){
			
						
			SpeexDecoder speexDecoder= new SpeexDecoder();
			speexDecoder.init(0,8000,1,false);
			
			
			int pos =0;
			int procSize = 0;
			float[] dats = new float[Frames.Length * 160];
			float[] proc = new float[160];
			
			for(int i = 0; i < Frames.Length; i++){
				
				speexDecoder.processData(Frames[i].Data,0,Frames[i].Size);
				procSize = speexDecoder.getProcessedDataSize();
				speexDecoder.getProcessedData(proc,0);
				Array.Copy(proc,0,dats,pos,procSize);
				
				pos += procSize;
			}
			
			for(int i = 0; i < dats.Length ; i++){
				dats[i] = dats[i] / (float)Int16.MaxValue;
			}
			

			// Repeats the decoding from GetFloatData, then makes a mono, 8000 Hz, non-streamed
			// clip with one sample per float.
			AudioClip clip = AudioClip.Create("",dats.Length,1,8000,false,false);
			clip.SetData(dats,0);
						
			return clip;

			
		}
		
		/// <summary>
		/// Expects floats already scaled for Unity, as GetFloatData returns them.
		/// </summary>
		public static AudioClip GetAudioClipFromFloatData(float[] data){
			AudioClip clip = AudioClip.Create("",data.Length,1,8000,false,false);
			clip.SetData(data,0);
						
			return clip;
		}
	}
}
