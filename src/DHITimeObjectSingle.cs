/// <summary>
/// Time source exposing current and previous elapsed time, a delta, a settable magnitude and an
/// update call.
/// </summary>
public interface DHITimeObjectSingle
{
	float CurrentElapsedTime {get;}
	
	float PreviousElapsedTime {get;}
	                    
	float DeltaTime {get;}
	
	float Magnitude {get; set;}
    void UpdateTime();
}
