using UnityEngine;
using System.IO;

/// <summary>
/// Save file layout is 10 lines of 15 values joined by '*'. Rows 0-4 hold best lap times per grade,
/// and rows 5-9 hold the best count of correct answers for the same grades.
/// </summary>
public static class FileReadWrite
{
    // Public Variables
    public static float[] times;
    public static int m_nTotalNumberOfTracks = 15;
    public static int m_nTotalStars = 0;
    public static int [] questionsPerTrack = new int[m_nTotalNumberOfTracks];
    public static float[] numofRight = new float[m_nTotalNumberOfTracks];	
	
	// Use this for initialization
	public static void Start() 
	{
		SetTotalStarCount();
	}

    /// <summary>
    /// gradeNum must be 0-4 and trackNum 0-14, or the indexing below throws. The first call
    /// creates an all-zero file, then records the result passed in as every call does.
    /// </summary>
    public static void SaveGameData(int gradeNum, int trackNum, float timeTaken, int numRight)
    {
		// Creating a string for the game data's file name
		string m_sFileName = "gamedata.txt";
		
		// Creating a string for the directory in which we want to save the game data
		string m_sSaveDirectory = Application.persistentDataPath + "/SaveData/";
		
		// Creating a string for the entire pathway for the game data to be saved in the android's system
		string m_sPathway = Application.persistentDataPath + "/SaveData/" +  m_sFileName;
		
		// Making sure the save directory does not exist already, if it doesn't create a new save directory 
		if(Directory.Exists(m_sSaveDirectory) == false)
		{
			Directory.CreateDirectory(m_sSaveDirectory);
		}
		
		// Detect if the local game data file exist or not
		if(File.Exists(m_sPathway) == false)
        {
			//creating a file pathway on the Android's file system
	        FileStream fs = File.Create(m_sPathway);
	        
			//closing the file 
	        fs.Close();
	        // Ten rows, five for times and five for correct answers, must match the 10-row reads
	        // in GetGameData and below.
	        string[] local = new string[10];
	        string trackList = string.Empty;
			
			// Setting up the track listing so we can get the times for each level played
	        for (int i = 0; i < m_nTotalNumberOfTracks; i++)
	        {
		        if(i != m_nTotalNumberOfTracks - 1)
		        {
			        //filling the string with 0's and seperated by character '*'
			        trackList += "0*";  
		        }
		        else
		        {
			       //filling the last spot with 0's
			        trackList += "0"; 
		        }
	        }
	        
			// Set up the rows with the empty track listing
	        for(int i = 0; i < 10; i++)
	        {
				//populates the rows with the track listing
		        local[i] = trackList;
	        }
            
			//write the new track listing 2D array to the file 
	        File.WriteAllLines(m_sPathway, local);
        }
        // the file exists now (made above on the first save), so read the current times in it
        { 
	        //local string that takes in the current lines in the file
	        string[] line = File.ReadAllLines(m_sPathway);
			
			// Local float arrays that will hold the times from the file
	        float[] m_afLocalGradeTime = new float[m_nTotalNumberOfTracks];
	        float[] m_afLocalGradeRight = new float[m_nTotalNumberOfTracks];
			
	        // Creating a local 2D array
	        float[,] local = new float [10,m_nTotalNumberOfTracks];
			
            // traversing through the rows -- just grades
	        for (int i = 0; i < 5; i +=1)
	        {
	            //splitting up the line from the file to get the times for the track
				string[] gradeTime = line[i].Split('*');
		        // The correct-answer row for a grade sits five lines after its time row.
		        string[] gradeRight = line[i+5].Split('*');
				
				//traversing through the tracks
	            for( int j = 0; j < m_nTotalNumberOfTracks; j++)
	            {
					//casting the times from the splitted up line in the file into the local arrays
					m_afLocalGradeTime[j] = (float)System.Convert.ToDecimal(gradeTime[j]);
		            // Convert.ToDecimal parses with the current culture, so a value written with
		            // another decimal separator can throw here.
		            m_afLocalGradeRight[j] = (float)System.Convert.ToDecimal(gradeRight[j]);		
		      	}
				
				//traversing through the tracks
	            for(int k = 0; k < m_nTotalNumberOfTracks; k++)
	            {	
					//placing the times in the 2D array
					local[i, k] = m_afLocalGradeTime[k];
		            local[i+5, k] = m_afLocalGradeRight[k]; 
		        }
            }
		
		   // A stored time of 0 means the track has not been raced yet, so any time replaces it;
		   // otherwise only a faster time replaces it.
		   if(timeTaken < local[gradeNum,trackNum] || local[gradeNum,trackNum] == 0)
		   {
			        local[gradeNum, trackNum] = timeTaken;
   		   }

		   float temp = numRight * 1f ;
		   // Only a higher correct count is kept, so a worse later run never lowers the stars.
		   if(temp > local[gradeNum + 5, trackNum])    
		   {
			    local[gradeNum + 5, trackNum] = temp;
		   }	

	       string[] localWork = new string[10];

	       for(int j = 0; j < 10; j++)
           {
				
				for(int i = 0; i < m_nTotalNumberOfTracks; i++)
				{
					if(i < m_nTotalNumberOfTracks - 1)
					{
					   // Values are written with float ToString and must round-trip through the
					   // ToDecimal parse above.
					   localWork[j] += local[j, i] + "*";   
                    }
					else	
					{
						localWork[j] += local[j, i];
					}
				}
				
				
	         }

			File.WriteAllLines(m_sPathway, localWork); // Write the file
        }  
    }
    
    /// <summary>
    /// Returns the full 10 by 15 grid and also copies rows 5-9 into numofRight. Because each later
    /// row overwrites the earlier one, numofRight ends up holding row 9.
    /// </summary>
    public static float[,] GetGameData()
    {  
        // Creating a string for the full pathway of the file 
        string m_sFilePath = Application.persistentDataPath + "/SaveData/" + "gamedata.txt";
        
        // Creating a 2D array that is blank called ret
        float[,] ret = new float[10, m_nTotalNumberOfTracks];
        
        // Decides whether or not if the file exists
        if(File.Exists(m_sFilePath) == false)
        {
	        // Writing out debug log that says the file does not exist
            Debug.Log("File does not exist");
			
			// Creating a for loop to set all the times at zero since the file does not exist
            for(int j = 0; j < 10; j++)
            {
                for(int i = 0; i < m_nTotalNumberOfTracks; i++)
                {
	                ret[j,i] = 0.0f;
                }
            }
			
            // With no file, every cell is zero, which makes each track evaluate as unplayed.
            return ret;
        }

		// Reading in all the lines in the file to a global string array
        string[] line = File.ReadAllLines(m_sFilePath);

        
        // For Loop traversing through the text in the file
        for(int j = 0; j < 10; j++)
        {
            string[] ssize = line[j].Split('*');
	        float[] sizef = new float[m_nTotalNumberOfTracks];
	        float[] sizeN = new float[m_nTotalNumberOfTracks];
			// Converting the times to float values and setting them to the return 2D array
            for(int i = 0; i < m_nTotalNumberOfTracks; i++)
            {
	            sizef[i] = (float)System.Convert.ToDecimal(ssize[i]);
	            
	            if(j > 4)
	            {
		            sizeN[i] = (float)System.Convert.ToDecimal(ssize[i]);
	            }

                if(j < 5)
                {
	                ret[j,i] = sizef[i];
                }
                else
                {
	                ret[j,i] = sizeN[i];
	                numofRight[i] = sizeN[i];
                }
            }
        }
        //returning the 2D array that holds the times for the numerous tracks
        return ret;
    }

    public static bool IsTutorialComplete()
    {
		// Pathway to the game data file
        string m_sFilePath = Application.persistentDataPath + "/SaveData/";
		
		// Decide if the game data folder exists in the android system
        if(Directory.Exists(m_sFilePath) == false)
        {
            return false;
        }
		
		// File name for the game data with pathway included in the name
        string m_sGameDataFile = Application.persistentDataPath + "/SaveData/" + "gamedata.txt";
		
		// Deciding if the file exists in the game data folder that was set in the android system
        if(File.Exists(m_sGameDataFile) == false)
        {
            return false;
        }

        return true;
    }
    
    /// <summary>
    /// Stars depend on how many questions were missed: 0 missed gives 3, 1-4 gives 2, 5-8 gives 1,
    /// more gives 0. For example, track 0 has 21 questions, so 17 correct leaves 4 missed and gives
    /// 2 stars.
    /// </summary>
    public static int Evaluate3Stars(int numCorrect, int trackNum)
	{
		SetQuestionsPerTrackArray();
		
		int temp = questionsPerTrack[trackNum] - numCorrect;
		
		if(temp == 0)
		{
			return 3;
		}
		else if(temp <= 4)
		{
			return 2;
		}
		else if(temp <= 8)
		{
			return 1;
		}
		else
		{
			return 0;
		}
	}
	
    /// <summary>
    /// Question counts per track, indexed by track number 0-14; Evaluate3Stars depends on these.
    /// </summary>
    public static void SetQuestionsPerTrackArray()
    {
        questionsPerTrack[0] = 21;
        questionsPerTrack[1] = 15;
        questionsPerTrack[2] = 15;
        questionsPerTrack[3] = 15;
        questionsPerTrack[4] = 12;
        questionsPerTrack[5] = 15;
        questionsPerTrack[6] = 15;
        questionsPerTrack[7] = 15;
        questionsPerTrack[8] = 15;
        questionsPerTrack[9] = 18;
        questionsPerTrack[10] = 18;
        questionsPerTrack[11] = 12;
        questionsPerTrack[12] = 12;
        questionsPerTrack[13] = 15;
        questionsPerTrack[14] = 12;
	}
	
    public static void SetTotalStarCount()
    {
		m_nTotalStars = 0;
		
        SetQuestionsPerTrackArray();
        
        float[,] times = GetGameData();
			        
		// Only the correct-answer rows count toward stars, across all five grades, so the maximum
		// total is 5 * 15 * 3 = 225.
		for (int i = 5; i < 10; i++)
        {
	        for (int j = 0; j < m_nTotalNumberOfTracks; j++)
	        {
		        m_nTotalStars += Evaluate3Stars((int)times[i,j],j);
	        }
        }
	}

    /// <summary>
    /// Does nothing when no file exists; otherwise it writes the same all-zero 10-line layout that
    /// SaveGameData creates.
    /// </summary>
    public static void ResetGameData()
    {
        string m_sFilePath = Application.persistentDataPath + "/SaveData/" + "gamedata.txt";
        if(File.Exists(m_sFilePath) == true)
        {
	        string[] local = new string[10];
			        string trackList = string.Empty;
	     
	        for (int i = 0; i < m_nTotalNumberOfTracks; i++)
	        {
		        if(i != m_nTotalNumberOfTracks - 1)
		        {
			        //filling the string with 0's and seperated by character '*'
			        trackList += "0*";  
		        }
		        else
		        {
			       //filling the last spot with 0's
			        trackList += "0"; 
		        }
	        }
						for(int i = 0; i < 10; i++)
	        {
				
		        local[i] = trackList;
	        }
			File.WriteAllLines(m_sFilePath, local);
        }
    }
}
