/*
 * Builds a tree of wcrijw value bags from the wcriif artifact set fetched through wcrigx.cosdmd,
 * with one bag for each entry of its dcjcvg collection, and passes the resulting list to
 * cgbwqw.yipeuy under a single key. xjcayz has to store the artifacts in the source field before
 * FillTargets reads it. WriteTarget copies a target's scalar values, then adds nested bags for its
 * area, rectangle, barcode holders, points and zones. WriteDetectedResults attaches matching
 * detection results when the options flags allow it. Writing for each holder, point and zone is
 * bracketed by EnterItems and ExitItems on that item's tudxvv collection.
 */
using System;
using System.Collections.Generic;

namespace DrabeRelCode.Extensions
{
    internal sealed class wcrihu : wcrihp
    {
        /// <summary>
        /// Set once by the constructor; its flags choose which detection results are written and
        /// which region names filter them.
        /// </summary>
        private wcriim options;
        /// <summary>
        /// Assigned in xjcayz just before FillTargets, which enumerates it.
        /// </summary>
        private wcriif source;

        public wcrihu(wcrijw output, wcriim options) : base(output)
        {
            this.options = options;
        }

        public override void xjcayz()
        {
            // When the lookup yields null the method returns without calling cgbwqw.yipeuy, so
            // nothing is written, not even an empty list.
            var artifacts = (wcriif)wcrigx.cosdmd.wsycxv(typeof(wcriif));

            if (artifacts == null) return;

            source = artifacts;

            var targets = new List<wcrijw>();

            FillTargets(targets);

            // The list is passed even when it is empty, which happens when dcjcvg has no entries
            // or every tag failed.
            cgbwqw.yipeuy(wcriuv.qibeqg(wcrmyh.sqfrgm("ObjectDetectedRegions", 59718), wcrmye.sqfrgc(627)), targets);
        }

        private void FillTargets(List<wcrijw> targets)
        {
            foreach (var tag in source.dcjcvg)
            {
                // Each tag gets its own bag, so a tag that throws can be dropped without touching
                // bags already added.
                var ean8 = new wcrijw();

                try
                {
                    WriteTarget(ean8, tag);
                    // Add runs only after WriteTarget returns, so a partly filled bag never
                    // reaches the list; the exception goes to fqmlak and the loop moves on to the
                    // next tag.
                    targets.Add(ean8);
                }
                catch (Exception ex)
                {
                    fqmlak(ex);
                }
            }
        }

        private void WriteTarget(wcrijw output, wcriik tag)
        {
            // A tag without a target returns normally, so FillTargets still adds its empty bag to
            // the list.
            if (tag.chnqfj == null) return;

            wcrilh target = tag.chnqfj;

            output.yipeuw(wcriuv.qibeqg(wcrmyh.sqfrgm("TargetType", 60326), wcrmye.sqfrgc(628)), target.uetskc);
            output.yipeva(wcriuv.qibeqg(wcrmyh.sqfrgm("TargetTagId", 63479), wcrmye.sqfrgc(629)), target.uetska);
            output.yipeva(wcriuv.qibeqg(wcrmyh.sqfrgm("TargetPlateNumber", 59427), wcrmye.sqfrgc(630)), target.uetsjz);
            output.yipeuw(wcriuv.qibeqg(wcrmyh.sqfrgm("PosTargetBarcodeType", 57598), wcrmye.sqfrgc(631)), (object)target.uetskb);

            ICollection<string> posAllowBarcodeType = target.uetskg;

            // The allowed barcode types are copied into a wcrijv and written only when the
            // collection is non-null and has at least one entry.
            if (posAllowBarcodeType != null)
            {
                if (posAllowBarcodeType.Count != 0)
                {
                    var barcodeTypes = new wcrijv();

                    foreach (string barcodeType in posAllowBarcodeType)
                    {
                        barcodeTypes.Add(barcodeType);
                    }

                    output.yipeuy(wcriuv.qibeqg(wcrmyh.sqfrgm("TargetType", 62440), wcrmye.sqfrgc(360)), barcodeTypes);
                }
            }

            wcrilj area = target.uetske;

            // A null area leaves its nested bag out entirely, not written as an empty bag.
            if (area != null)
            {
                var bounds = new wcrijw();

                bounds.yipeuw(wcriuv.qibeqg(wcrmyh.sqfrgm("XMin", 59606), wcrmye.sqfrgc(632)), area.ldqyos);
                bounds.yipeuw(wcriuv.qibeqg(wcrmyh.sqfrgm("YMin", 61290), wcrmye.sqfrgc(633)), area.ldqyou);
                bounds.yipeuw(wcriuv.qibeqg(wcrmyh.sqfrgm("Name", 58217), wcrmye.sqfrgc(634)), area.Name);
                bounds.yipeuw(wcriuv.qibeqg(wcrmyh.sqfrgm("TargetPlateNumber", 59427), wcrmye.sqfrgc(630)), area.ldqyor);
                output.yipeuy(wcriuv.qibeqg(wcrmyh.sqfrgm("LineWidth", 62844), wcrmye.sqfrgc(635)), bounds);
            }

            wcriln rect = target.uetskf;

            // Likewise, a null rectangle writes nothing.
            if (rect != null)
            {
                var image = new wcrijw();
                image.yipeuw(wcriuv.qibeqg(wcrmyh.sqfrgm("Name", 58217), wcrmye.sqfrgc(634)), rect.Name);
                image.yipeuw(wcriuv.qibeqg(wcrmyh.sqfrgm("TargetPlateNumber", 59427), wcrmye.sqfrgc(630)), rect.nsqdxg);
                image.yipeuw(wcriuv.qibeqg(wcrmyh.sqfrgm("YMax", 59348), wcrmye.sqfrgc(636)), rect.nsqdxh);
                output.yipeuy(wcriuv.qibeqg(wcrmyh.sqfrgm("TargetRect", 63541), wcrmye.sqfrgc(637)), image);
            }

            ICollection<wcriiw> posBarcodeHolder = target.uetskk;

            if (posBarcodeHolder.Count != 0)
            {
                var lineBarCode = new List<wcrijw>();

                foreach (wcriiw posInfo in posBarcodeHolder)
                {
                    var posBarCodeTagValues = new wcrijw();

                    // Enter runs before the try and Exit runs in the finally, so every hnddop call
                    // is matched by hnddoq even when a write or WriteDetectedResults throws; the
                    // exception still reaches FillTargets, which drops the whole target.
                    EnterItems(posInfo.tudxvv);

                    try
                    {
                        posBarCodeTagValues.yipeuw(wcriuv.qibeqg(wcrmyh.sqfrgm("TargetPlateNumber", 59427), wcrmye.sqfrgc(630)), posInfo.tudxvw);
                        posBarCodeTagValues.yipeuy(wcriuv.qibeqg(wcrmyh.sqfrgm("Name", 58217), wcrmye.sqfrgc(634)), posInfo.Name);
                        posBarCodeTagValues.yipeuw(wcriuv.qibeqg(wcrmyh.sqfrgm("TargetType", 60326), wcrmye.sqfrgc(628)), (object)posInfo.tudxvx);

                        // The rinrgr flag gates results for both barcode holders and points, while
                        // zones use rinrgs; each section reads a different dictionary (chnqfn,
                        // chnqfl, chnqfm), matched by the item's Name.
                        if (options.rinrgr)
                        {
                            WriteDetectedResults(posBarCodeTagValues, posInfo.Name, tag.chnqfn);
                        }
                    }
                    finally
                    {
                        ExitItems(posInfo.tudxvv);
                    }

                    lineBarCode.Add(posBarCodeTagValues);
                }

                if (lineBarCode.Count != 0)
                {
                    output.yipeuy(wcriuv.qibeqg(wcrmyh.sqfrgm("posBarCodeHolderAryCardArrayType", 57747), wcrmye.sqfrgc(638)), lineBarCode);
                }
            }

            ICollection<wcrilb> puntos = target.uetski;

            if (puntos != null)
            {
                if (puntos.Count != 0)
                {
                    var pointValues = new List<wcrijw>();

                    foreach (wcrilb pnz in puntos)
                    {
                        var pointTagValues = new wcrijw();

                        EnterItems(pnz.tudxvv);

                        try
                        {
                            pointTagValues.yipeuw(wcriuv.qibeqg(wcrmyh.sqfrgm("TargetPlateNumber", 59427), wcrmye.sqfrgc(630)), pnz.tudxvw);
                            pointTagValues.yipeuy(wcriuv.qibeqg(wcrmyh.sqfrgm("Name", 58217), wcrmye.sqfrgc(634)), pnz.Name);
                            pointTagValues.yipeuw(wcriuv.qibeqg(wcrmyh.sqfrgm("TargetType", 60326), wcrmye.sqfrgc(628)), (object)pnz.tudxvx);

                            if (options.rinrgr)
                            {
                                WriteDetectedResults(pointTagValues, pnz.Name, tag.chnqfl);
                            }
                        }
                        finally
                        {
                            ExitItems(pnz.tudxvv);
                        }

                        pointValues.Add(pointTagValues);
                    }

                    if (pointValues.Count != 0)
                    {
                        output.yipeuy(wcriuv.qibeqg(wcrmyh.sqfrgm("UtilDetectTarget", 63180), wcrmye.sqfrgc(639)), pointValues);
                    }
                }
            }

            ICollection<wcrilc> zones = target.uetskj;

            // Zones are the last section, so these early returns skip nothing else.
            if (zones == null) return;

            if (zones.Count == 0) return;

            var pnzebnsAryCardArrayType = new List<wcrijt>();

            foreach (wcrilc zone in zones)
            {
                var zoneTagValues = new wcrijw();

                EnterItems(zone.tudxvv);

                try
                {
                    zoneTagValues.yipeuw(wcriuv.qibeqg(wcrmyh.sqfrgm("TargetPlateNumber", 59427), wcrmye.sqfrgc(630)), zone.tudxvw);
                    zoneTagValues.yipeuy(wcriuv.qibeqg(wcrmyh.sqfrgm("Name", 58217), wcrmye.sqfrgc(634)), zone.Name);
                    // The Data value is whatever wcrikb.xbocpf returns for the zone's gisugk and
                    // the wcrmye.sqfrgc(54) argument.
                    zoneTagValues.yipeuy(wcriuv.qibeqg(wcrmyh.sqfrgm("Data", 60917), wcrmye.sqfrgc(640)), wcrikb.xbocpf(zone.gisugk, wcrmye.sqfrgc(54)));

                    if (options.rinrgs)
                    {
                        WriteDetectedResults(zoneTagValues, zone.Name, tag.chnqfm);
                    }
                }
                finally
                {
                    ExitItems(zone.tudxvv);
                }

                // The bag is cast because this list holds wcrijt rather than wcrijw.
                pnzebnsAryCardArrayType.Add((wcrijt)zoneTagValues);
            }

            if (pnzebnsAryCardArrayType.Count != 0)
            {
                output.yipeuy(wcriuv.qibeqg(wcrmyh.sqfrgm("pnzebnsAryCardArrayType", 58880), wcrmye.sqfrgc(641)), pnzebnsAryCardArrayType);
            }
        }

        /// <summary>
        /// Writes one nested bag per result whose key matches the given name and, if a filter is
        /// configured, one of its region names; the key is skipped when nothing matches.
        /// </summary>
        private void WriteDetectedResults(wcrijw output, string name, IDictionary<wcriij, wcriii> results)
        {
            if (results.Count == 0) return;

            var posDetectedRegions = new List<string>();

            // The filter list is rebuilt from options on every call. When rinrgu is null or empty,
            // no region filtering is applied.
            if (options.rinrgu != null)
            {
                posDetectedRegions.AddRange(options.rinrgu);
            }

            var targetBarCodeHolder = new List<wcrijw>();

            foreach (var entry in results)
            {
                wcriij key = entry.Key;

                // For example, with name "A" and filter ["r1"], a key with losnqz "A" and losnra
                // "r1" is kept, ("A", "r2") is skipped, and ("B", "r1") is skipped. Both
                // comparisons are exact string equality, and results keep the dictionary's
                // enumeration order.
                if (key.losnqz != name) continue;

                if (posDetectedRegions.Count != 0)
                {
                    if (!posDetectedRegions.Contains(key.losnra)) continue;
                }

                var lineBarCode = new wcrijw();

                WriteResult(lineBarCode, entry.Value);

                targetBarCodeHolder.Add(lineBarCode);
            }

            // The key is written only when at least one entry passed both checks.
            if (targetBarCodeHolder.Count != 0)
            {
                output.yipeuy(wcriuv.qibeqg(wcrmyh.sqfrgm("UtilDetectTarget", 61039), wcrmye.sqfrgc(642)), targetBarCodeHolder);
            }
        }

        /// <summary>
        /// Copies the five fields of one result into the given bag and writes nothing else.
        /// </summary>
        private void WriteResult(wcrijw output, wcriii result)
        {
            output.yipeuy(wcriuv.qibeqg(wcrmyh.sqfrgm("ekkzlj", 62045), wcrmye.sqfrgc(643)), result.nrbekt);
            output.yipeuw(wcriuv.qibeqg(wcrmyh.sqfrgm("yrzhuhHashCode", 60043), wcrmye.sqfrgc(644)), (object)result.nrbekw);
            output.yipeuy(wcriuv.qibeqg(wcrmyh.sqfrgm("commonDataOrientation", 58641), wcrmye.sqfrgc(645)), (object)result.nrbekv);
            output.yipeuw(wcriuv.qibeqg(wcrmyh.sqfrgm("", 58206), wcrmye.sqfrgc(646)), (object)result.nrbekx);
            output.yipeuy(wcriuv.qibeqg(wcrmyh.sqfrgm("gisugkqg", 60189), wcrmye.sqfrgc(647)), (object)result.nrbeku);
        }

        /// <summary>
        /// Casting through object lets the as test compile whatever the relation between wcrigk and
        /// wcriiu; entries that are not wcriiu, including null ones, are skipped.
        /// </summary>
        private void EnterItems(IEnumerable<wcrigk> items)
        {
            foreach (var item in items)
            {
                var scope = (object)item as wcriiu;

                if (scope != null)
                {
                    scope.hnddop();
                }
            }
        }

        /// <summary>
        /// Uses the same test as EnterItems, so hnddoq is called on exactly the items that received
        /// hnddop.
        /// </summary>
        private void ExitItems(IEnumerable<wcrigk> items)
        {
            foreach (var item in items)
            {
                var scope = (object)item as wcriiu;

                if (scope != null)
                {
                    scope.hnddoq();
                }
            }
        }
    }
}
