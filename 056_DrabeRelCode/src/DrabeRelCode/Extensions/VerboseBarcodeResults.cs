/*
 * Turns the detail data of a resolved VerboseResponse into nested VerboseResult nodes under the
 * translator's resultNode, one node per page. translate resolves the response, stores it in a
 * field and hands a list to generateVerboseResults, which fills one node per page through
 * createVerboseDetails. Each page node gets flat fields plus optional tag, classification,
 * orientation, region, line and mask sections. When the options allow, region, line and mask nodes
 * also get match lists filtered by name and label. Image sources are acquired before an item is
 * read and released in a finally block.
 */
using System;
using System.Collections.Generic;

namespace DrabeRelCode.Extensions
{

  /// <summary>
  /// Translates the diagnostics of a detection run into verbose result nodes
  /// </summary>
  internal sealed class VerboseBarcodeResults : ResultTranslator {
    /// <summary>
    /// Read whenever a region, line or mask is present, so it must be non-null by then; it supplies
    /// the match flags and the label filter.
    /// </summary>
    VerboseOptions options;
    /// <summary>
    /// Set only by translate before generateVerboseResults runs, because that method iterates its
    /// Pages.
    /// </summary>
    VerboseResponse verboseResponse;

    public VerboseBarcodeResults(VerboseResult result, VerboseOptions options) : base(result) {
      this.options = options;
    }

    public override void translate() {
      List<VerboseResult> results;

      // the source of all the details
      var response = (VerboseResponse)ServiceLocator.Current.Resolve(typeof(VerboseResponse));
      // With no registered response, nothing at all is added to resultNode, not even an empty
      // list.
      if (response == null) {
        return;
      }
      verboseResponse = response;

      // each page gets its own verbose result
      results = new List<VerboseResult>();
      // The list is attached under its key first and filled afterwards by generateVerboseResults.
      resultNode.addEntry(key(60039, 803), results);

      generateVerboseResults(results);
    }

    /// <summary>
    /// A page whose details throw is logged and left out while later pages continue; a page with
    /// null Analysis returns normally and is still added as an empty node.
    /// </summary>
    private void generateVerboseResults(List<VerboseResult> results) {
      VerboseResult detailsResponse;

      foreach (var page in verboseResponse.Pages) {
        detailsResponse = new VerboseResult();
        try {
          createVerboseDetails(detailsResponse, page);
          results.Add(detailsResponse);
        } catch (Exception exception) {
          logException(exception);
        }
      }
    }

    private void createVerboseDetails(VerboseResult resultDetails, VerbosePage page) {
      var analysis = page.Analysis;
      if (analysis == null) {
        return;
      }

      // set all the initial fields
      resultDetails.addField(key(58124, 804), analysis.Label);
      resultDetails.addMeasure(key(60168, 805), analysis.Score);
      resultDetails.addMeasure(key(59569, 806), analysis.Threshold);
      resultDetails.addField(key(60777, 807), (object)analysis.Bounds);

      var tags = analysis.Tags;
      if (tags != null && tags.Count != 0) {
        var tagList = new VerboseList();
        foreach (string tag in tags) {
          tagList.Add(tag);
        }
        resultDetails.addEntry(key(62322, 808), tagList);
      }

      var classification = analysis.Classification;
      if (classification != null) {
        var classificationDetails = new VerboseResult();
        classificationDetails.addField(key(63072, 809), classification.Name);
        classificationDetails.addField(key(60168, 805), classification.Score);
        classificationDetails.addField(key(58954, 810), classification.Margin);
        classificationDetails.addField(key(58545, 811), classification.Rank);
        resultDetails.addEntry(key(63462, 812), classificationDetails);
      }

      var orientation = analysis.Orientation;
      if (orientation != null) {
        var orientationDetails = new VerboseResult();
        orientationDetails.addField(key(63072, 809), orientation.Name);
        orientationDetails.addField(key(59292, 813), orientation.Angle);
        orientationDetails.addField(key(60168, 805), orientation.Score);
        resultDetails.addEntry(key(62710, 814), orientationDetails);
      }

      var regions = analysis.Regions;
      if (regions.Count != 0) {
        var regionResults = new List<VerboseResult>();
        foreach (var region in regions) {
          var regionDetails = new VerboseResult();
          // Sources are acquired before any field is read and released in finally, so a throw
          // while reading still releases them; that exception then reaches generateVerboseResults
          // and drops the whole page.
          attachSources(region.Sources);
          try {
            regionDetails.addField(key(60168, 805), region.Score);
            regionDetails.addEntry(key(63072, 809), region.Name);
            regionDetails.addField(key(60777, 807), (object)region.Bounds);
            // Region and line matches share IncludeMatches, while masks use the separate
            // IncludeMaskMatches flag.
            if (options.IncludeMatches) {
              populateVerboseMatches(regionDetails, region.Name, page.RegionMatches);
            }
          } finally {
            detachSources(region.Sources);
          }
          regionResults.Add(regionDetails);
        }
        if (regionResults.Count != 0) {
          resultDetails.addEntry(key(62103, 815), regionResults);
        }
      }

      var lines = analysis.Lines;
      if (lines != null && lines.Count != 0) {
        var lineResults = new List<VerboseResult>();
        foreach (var line in lines) {
          var lineDetails = new VerboseResult();
          attachSources(line.Sources);
          try {
            lineDetails.addField(key(60168, 805), line.Score);
            lineDetails.addEntry(key(63072, 809), line.Name);
            lineDetails.addField(key(60777, 807), (object)line.Bounds);
            if (options.IncludeMatches) {
              populateVerboseMatches(lineDetails, line.Name, page.LineMatches);
            }
          } finally {
            detachSources(line.Sources);
          }
          lineResults.Add(lineDetails);
        }
        if (lineResults.Count != 0) {
          resultDetails.addEntry(key(61855, 816), lineResults);
        }
      }

      var masks = analysis.Masks;
      if (masks != null && masks.Count != 0) {
        var maskResults = new List<VerboseItem>();
        foreach (var mask in masks) {
          var maskDetails = new VerboseResult();
          attachSources(mask.Sources);
          try {
            maskDetails.addField(key(60168, 805), mask.Score);
            maskDetails.addEntry(key(63072, 809), mask.Name);
            // The pixel data is rendered to a value through MaskFormatter using a pooled constant
            // rather than stored raw.
            maskDetails.addEntry(key(59534, 817), MaskFormatter.Format(mask.Pixels, ConstantPool.Get(55)));
            if (options.IncludeMaskMatches) {
              populateVerboseMatches(maskDetails, mask.Name, page.MaskMatches);
            }
          } finally {
            detachSources(mask.Sources);
          }
          maskResults.Add((VerboseItem)maskDetails);
        }
        if (maskResults.Count != 0) {
          resultDetails.addEntry(key(59879, 818), maskResults);
        }
      }
    }

    /// <summary>
    /// Keeps only matches whose key name equals the item's name and, when a label filter is
    /// non-empty, whose label is in it. A null filter and an empty filter both mean no label
    /// restriction. For example, with filter {"a"} and name "n", keys ("n","a"), ("n","b") and
    /// ("m","a") leave only ("n","a").
    /// </summary>
    private void populateVerboseMatches(VerboseResult details, string name, IDictionary<MatchKey, MatchValue> matches) {
      if (matches.Count == 0) {
        return;
      }

      var labels = new List<string>();
      if (options.LabelFilter != null) {
        labels.AddRange(options.LabelFilter);
      }

      var matchResults = new List<VerboseResult>();
      foreach (var match in matches) {
        if (match.Key.Name != name) {
          continue;
        }
        // only the requested labels, when any were given
        if (labels.Count != 0 && !labels.Contains(match.Key.Label)) {
          continue;
        }

        var matchDetails = new VerboseResult();
        setMatchFields(matchDetails, match.Value);
        matchResults.Add(matchDetails);
      }

      // No matches entry is added when nothing passes the filters, so consumers see the key only
      // with at least one match.
      if (matchResults.Count != 0) {
        details.addEntry(key(63347, 819), matchResults);
      }
    }

    /// <summary>
    /// Points, score and distance go in through addEntry, while width and height go in through
    /// addField.
    /// </summary>
    private void setMatchFields(VerboseResult details, MatchValue value) {
      details.addEntry(key(61754, 820), value.Points);
      details.addEntry(key(61355, 821), (object)value.Score);
      details.addEntry(key(60030, 822), (object)value.Distance);
      details.addField(key(57724, 823), (object)value.Width);
      details.addField(key(61384, 824), (object)value.Height);
    }

    /// <summary>
    /// Only sources that are LockableSource are acquired; any other source is skipped without
    /// error.
    /// </summary>
    private void attachSources(IEnumerable<ImageSource> sources) {
      foreach (var source in sources) {
        var lockable = (object)source as LockableSource;
        if (lockable != null) {
          lockable.acquire();
        }
      }
    }

    /// <summary>
    /// Mirrors attachSources over the same sequence, releasing each lockable source once.
    /// </summary>
    private void detachSources(IEnumerable<ImageSource> sources) {
      foreach (var source in sources) {
        var lockable = (object)source as LockableSource;
        if (lockable != null) {
          lockable.release();
        }
      }
    }

    /// <summary>
    /// Builds an entry key from a pooled string and a pooled constant. The same id and seed pair
    /// recurs for the same field across sections, such as 60168 with 805 for every score.
    /// </summary>
    private static string key(int id, int seed) {
      return StringDecoder.Decode(StringPool.Get("", id), ConstantPool.Get(seed));
    }
  }
}
