using UnityEngine;

[System.Serializable]

[CreateAssetMenu(fileName = "NewDropTable", menuName = "Data/DropTable")] // Syntax CreateAssetMenu(defaultFileName = "", menuName = "", order = 0)]
public class DropTable : ScriptableObject
{
    public DropTableEntry[] dropTable;

    public int sumOfWeights = 0;

    public int GetSumOfWeights()
    {
        // An empty table sums to 0; Random.Range(0, 0) then returns 0 and the loop finds nothing,
        // so null comes back.
        if (dropTable.Length == 0)
        {
            return 0;
        }

        int sum = 0;

        // adds up the weight values of each entry in the table
        for (int i = 0; i < dropTable.Length; i++)
        {
            sum += dropTable[i].weight;
            
        }

        return sum;
    }

    /// <summary>
    /// Weighted pick: with weights 1, 3 and 6 (sum 10), a roll of 0 gives the first item, 1-3 the
    /// second, 4-9 the third.
    /// </summary>
    public GameObject GetRandomDrop()
    {
        sumOfWeights = GetSumOfWeights();
        //returns a random int based on the sum of all the weights of each object in the table
        int randomDrop = Random.Range(0, sumOfWeights);

        int runningSum = 0;

        // run through the table and choose a drop
        for (int i = 0; i < dropTable.Length; i++)
        {
            runningSum += dropTable[i].weight;

            if (runningSum > randomDrop)
                return dropTable[i].item;
        }

        // Can't find anything
        return null;
    }

    public GameObject GetSpecificDrop(string name)
    {
        for (int i = 0; i < dropTable.Length; i++)
        {
            if (dropTable[i].item.name == name)
                return dropTable[i].item;
        }

        return null;
    }
}

[System.Serializable]
public class DropTableEntry
{
    //variables
    public GameObject item;
    public int weight;

    public DropTableEntry(GameObject item, int weight)
    {
        this.item = item;
        this.weight = weight;
    }
}
