/*
 * Encodes an AudioClip as Speex frames. ClipEncoder reads every sample into a float array when it
 * is built. FloatDataEncoder scales those samples to 16-bit range in place, then cuts them into
 * 160-sample blocks and runs each block through one encoder, giving one frame per block.
 */
using UnityEngine;
using System;
using Speex;

namespace UnitySpeex{
	public class ClipEncoder{
		
		private AudioClip mClip;
		
		private int count;
		private float[] encData;
		
		
		public ClipEncoder(AudioClip clip){
			mClip = clip;
			count = mClip.samples;
			encData = new float[count];
			// Reads every sample once, so later changes to the clip are not seen.
			mClip.GetData(encData,0);
		}
		
		public AudioClip Clip{
			get{return mClip;}
		}
		
		public int Count{
			get{return count;}
		}
		
		public float[] Data{
			get{return encData;}
		}
		
		public SpeexFrame[] GetSpeexFrames(int compresion){
			// Passes a clone because FloatDataEncoder scales its array in place; the clone keeps
			// encData in Unity range, so repeated calls see the same input.
			return (new FloatDataEncoder(count,(float[])encData.Clone())).GetSpeexFrames(compresion);
		}
	}
	
	public class FloatDataEncoder{
		int count ;
		float[] _data;
		public FloatDataEncoder(int count, float[] data){
			_data = data;
			this.count = count;
		}
		
		public float[] Data{
			get{return _data;}	
		}
		
		/// <summary>
		/// Changes _data itself, so the array given to the constructor is changed too.
		/// </summary>
		public SpeexFrame[] GetSpeexFrames(int compresion){
			
			
			for(int i = 0; i < count; i++){
				_data[i] *= Int16.MaxValue;
			}
			
			// Integer division drops any tail: 1000 samples give 6 frames and leave 40 samples
			// unencoded, and fewer than 160 samples give an empty array.
			int frmCount = count / 160;
			
			SpeexFrame[] sf = new SpeexFrame[frmCount];
			
			int pos = 0 ;
			int prcSize = 0;
			float[] frm = new float[160];
			byte[] prc = new byte[160];
			
			SpeexEncoder speexEncoder = new SpeexEncoder();
			// The compresion argument goes straight to the encoder's init along with 8000 and 1.
			speexEncoder.init(0,compresion,8000,1);
			
			for(int i = 0; i < frmCount; i++){
				
				Array.Copy(_data,pos,frm,0,160);
				speexEncoder.processData(frm,160);
				prcSize = speexEncoder.getProcessedDataByteSize();
				speexEncoder.getProcessedData(prc,0);
				
				sf[i] = new SpeexFrame(prc,prcSize);
				
				
				pos += 160;
			}
			
			return sf;
			
			
			
			
		}
	}
	
	
	
}
